using UnityEngine;

public class Brick : MonoBehaviour 
{

	// Use this for initialization
	void Awake () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Removed once it falls more than 6 units below the camera.
		if(transform.position.y - Camera.main.transform.position.y < -6.0f)
		{
			Destroy(gameObject);
		}
	}
}
