/*
 * Places a row at a random x within -2..2 when created. SetActiveLine re-rolls that x, turns on
 * pointLine and spawns two bricks above it. One brick lands 1–2 units up and the other 3–4 units
 * up, each within 1.25 units to either side.
 */
using UnityEngine;


public class Line : MonoBehaviour
{
	public GameObject left;
	public GameObject right;
	public GameObject pointLine;
	
	public GameObject brickObj;
	
	void Awake()
	{
		float px = UnityEngine.Random.Range(-2.0f, 2.0f);
		Vector3 pos = transform.position;
		pos.x = px; 
		transform.position = pos; 			
	}

	public void SetActiveLine()
	{

		float px = UnityEngine.Random.Range(-2.0f, 2.0f);
		Vector3 pos = transform.position;
		pos.x = px; 
		transform.position = pos; 

		pointLine.SetActive(true);


			Vector3 pos2 = pos;
			pos2.x += UnityEngine.Random.Range(-1.25f ,1.25f);
			pos2.y += UnityEngine.Random.Range(1.0f, 2.0f);

			Vector3 pos3 = pos;
			pos3.x += UnityEngine.Random.Range(-1.25f ,1.25f);
			pos3.y += UnityEngine.Random.Range(3.0f, 4.0f);

			Instantiate(brickObj, pos2, Quaternion.identity);
			Instantiate(brickObj, pos3, Quaternion.identity);
		
	}
}
