/*
 * Moves and turns this object a quarter turn around its parent's centre each time a 2D trigger is
 * entered. Each entry also adds a point to the shared score and plays the attached audio source.
 */
using UnityEngine;

public class BoxArrow : MonoBehaviour 
{

	public GameObject bigBox; 

	Vector3 localAngle;
	Vector3 localPosition;

	int counter;
	
	// Use this for initialization
	void Awake () 
	{
		localPosition = transform.localPosition;
		// Only z is rewritten below, so any x and y rotation set in the scene is kept.
		localAngle = transform.localEulerAngles;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter2D (Collider2D collider) 
	{
		GameController.points++;
		counter++;
		// Keeps counter in 0..3. The first trigger after Awake gives 1, which puts the arrow at 90
		// degrees at (-0.9, 0). The fourth trigger returns it to 0 degrees at (0, 0.9).
		counter = counter % 4;
		audio.Play();
		
		switch(counter)
		{
			
		case 0 :
			localAngle.z = 0;
			
			localPosition = new Vector3(0.0f, 0.9f, 0.0f);
			break;
			
		case 1 :
			localAngle.z = 90;
			localPosition = new Vector3(-0.9f, 0.0f,0.0f);
			break;
			
		case 2 :
			localAngle.z = 180;
			localPosition = new Vector3(0.0f, -0.9f, 0.0f);
			break;
			
		case 3 :
			localAngle.z = 270;
			localPosition = new Vector3(0.9f, 0.0f, 0.0f);
			break;
			
		}
		
		transform.localPosition = localPosition;
		transform.localEulerAngles = localAngle;
	}
	
	

}
