/*
 * Fades a single pause panel in and out by moving Progress between 0 and 1 and applying it as
 * alpha to the sprite and the ButtonListener. Static Show and Hide act only in Ready, so a call
 * made mid-fade is dropped.
 */
using UnityEngine;

/// <summary>
/// Ready is the only state from which Show or Hide is accepted; a fade ends back in Ready.
/// </summary>
public enum PauseBoxState
{
	Ready,
	Stopped,
	Show,
	Hide,
}

public class PauseBox : MonoBehaviour 
{
	static public PauseBox Instance 
	{
		get;
		private set;
	}

	static public bool Visible 
	{
		get;
		private set;
	}

	public ButtonListener ButtonListener;
	public int SortingOrder;
	public float Speed;

	private float Progress;
	private PauseBoxState state;
	
	static public void Show()
	{
		if (Instance != null && Instance.state == PauseBoxState.Ready)
			{
						Instance.gameObject.SetActive(true);
						Instance.state = PauseBoxState.Show;
						// Visible turns true when the fade-in starts but false only when the
						// fade-out ends.
						Visible = true;
			}
	}

	static public void Hide()
	{
		if (Instance != null && Instance.state == PauseBoxState.Ready)
						Instance.state = PauseBoxState.Hide;
	}

	void SetAlpha(float alpha)
	{
		if (ButtonListener != null)
			ButtonListener.Alpha = alpha;
		
		var spriteRenderer = GetComponent<SpriteRenderer>();
		
		if (spriteRenderer != null)
						spriteRenderer.color = new Color (spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alpha);

	}
	
	void Awake()
	{
		Debug.Log ("PauseBox.Awake()");
		// The last PauseBox to wake becomes Instance. It starts at alpha 0 and inactive, so only
		// Show brings it back.
		Instance = this;
		SetAlpha (Progress);
		
		Instance.gameObject.SetActive(false);
	}
	
	void Update () 
	{
		switch(state)
		{
		case PauseBoxState.Show :
			// Speed is in full fades per second. A Speed of 2 finishes in half a second.
			Progress += Speed * Time.deltaTime;
			if (Progress >= 1)
			{
				Progress = 1;
				state = PauseBoxState.Ready;
			}
			SetAlpha(Progress);
			break;
		case PauseBoxState.Hide :
			Progress -= Speed * Time.deltaTime;
			if (Progress <= 0)
			{
				Progress = 0;
				state = PauseBoxState.Ready;
				Visible = false;
				// Deactivating here stops Update until Show activates the object again.
				gameObject.SetActive(false);
			}
			SetAlpha(Progress);
			break;
		}	
	}
}
