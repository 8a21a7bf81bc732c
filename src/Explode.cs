using UnityEngine;

public class Explode : MonoBehaviour {

	float timer;

	void Awake()
	{
		renderer.sortingOrder = 3;

		// The effect removes itself after 3 seconds.
		timer = 3.0f;
	}


	// Update is called once per frame
	void Update () 
	{
		timer -= Time.deltaTime;

		if (timer < 0)
		{
			Destroy(gameObject);
		}
	}
}
