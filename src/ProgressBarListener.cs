/*
 * Default listener that gives every bar a starting value of 0 and ignores changes.
 */
using UnityEngine;

public class ProgressBarListener : MonoBehaviour {

	public virtual void ValueSetup(string barId, out float value)
	{
		value = 0;
	}

	public virtual void ValueChanged(string barId, float value)
	{
	}
}
