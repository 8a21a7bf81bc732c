/*
 * Rocks the object about z: the angle is size degrees times the sine of a timer that advances by
 * speed per second.
 */
using UnityEngine;

public class CubeSin : MonoBehaviour {
	public float size;
	public float speed;
	
	private Vector3 angle;
	private float timer;
	
	void Awake() {
		angle = transform.localEulerAngles;
	}
	
	void Update() {
		timer += Time.deltaTime * speed;
		angle.z = Mathf.Sin(timer) * size;
		
		transform.localEulerAngles = angle;
	}
}
