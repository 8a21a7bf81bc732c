/*
 * Spins the object around z at speed degrees per second, keeping its starting x and y angles.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	private Vector3 angle;
	public float speed;
	
	void Awake() {
		angle = transform.localEulerAngles;
	}
	
	void Update() {
		angle.z += Time.deltaTime * speed;
		transform.localEulerAngles = angle;
	}
}
