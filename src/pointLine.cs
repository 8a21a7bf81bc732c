/*
 * Adds one point when crossed, then deactivates so it counts only once.
 */
using UnityEngine;

public class pointLine : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collider) {
		GameController.points++;
		
		gameObject.SetActive(false);
	}
}
