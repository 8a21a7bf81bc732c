using UnityEngine;

public class InfoBox : MonoBehaviour
{

	Vector3 position;
	float angle;
	public float speed;
	public float move;
    // Use this for initialization
    void awake()
    {		
    }

    // Update is called once per frame
    void Update()
    {
		GetTouch();
    }

	void GetTouch()
	{

		// Any tap closes the box.
		if(Input.GetMouseButtonDown(0))
		{
			Destroy(gameObject);
		}
		
		if(Input.GetMouseButtonDown(1))
		{
			Destroy(gameObject);
		}
	}
}
