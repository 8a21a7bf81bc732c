using UnityEngine;

public class Ball : MonoBehaviour 
{

	public GameObject ballShadow;

	Vector3 position;

	
	// Use this for initialization
	void Awake () 
	{
		// Keeps the shadow 0.1 units below the ball; this is set in Awake and again in every
		// Update.
		position = transform.position;
		position.y -= 0.1f;
		ballShadow.transform.position = position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		position = transform.position;
		position.y -= 0.1f;
		ballShadow.transform.position = position;
	}

}
