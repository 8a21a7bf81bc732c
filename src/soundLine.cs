/*
 * Plays the drop sound each time any collider enters its trigger.
 */
using UnityEngine;

public class soundLine : MonoBehaviour {
	public AudioClip dropSound;
	
	void OnTriggerEnter2D (Collider2D collider) {
		audio.PlayOneShot(dropSound);
	}
}
