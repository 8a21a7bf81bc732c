using UnityEngine;

public class Blocks : MonoBehaviour 
{

	/// <summary>
	/// Static and set by GameController.Awake, so it has to be assigned before any block is
	/// created.
	/// </summary>
	public static float moveForce;
	
	// Use this for initialization
	void Awake () 
	{
		// Applied once when the block is created; after that the block only moves by physics.
		rigidbody2D.AddForce( new Vector2(0, moveForce) );
	}

}
