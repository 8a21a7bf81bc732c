/*
 * Moves the object once the game starts, bouncing it off x ±2.6 and y ±4.6.
 */
using UnityEngine;

public class RedBox : MonoBehaviour {
	private Vector3 position;
	public Vector3 direction;
	
	void Awake() {
		position = transform.position;
	}
	
	void Update() {
		if (GameController.isGameStarted == false) {
			return;
		}
		
		if (position.x < -2.6f) {
			direction.x = Mathf.Abs(direction.x);
		}
		if (position.x > 2.6f) {
			direction.x = -Mathf.Abs(direction.x);
		}
		
		if (position.y < -4.6f) {
			direction.y = Mathf.Abs(direction.y);
		}
		if (position.y > 4.6f) {
			direction.y = -Mathf.Abs(direction.y);
		}
		
		position += direction * Time.deltaTime;
		transform.position = position;
		// Growth is per frame: after 100000 frames the speed is about 2.7 times the start.
		direction *= 1.00001f;
	}
}
