/*
 * Builds and drives a draggable slider from sprites. UpdateObjects creates, as children, two end
 * caps from halves of the start and end textures and two one-pixel strips stretched over the
 * filled and unfilled lengths. It also adds a button with a collider and lays everything along the
 * line between the caps. Start takes the initial value from Listener. Update follows a press that
 * began on the button and turns the pointer's position along the bar into Progress. Reset and
 * DestroyChildrens remove the generated objects.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Progress bar controller, added to game object
/// </summary>
public class ProgressBar : MonoBehaviour
{
	// ID of bar
	public string BarId;
	// Sprites used for points
	public SpriteRenderer PointS;
	public SpriteRenderer PointE;
	// Sprites used for bar
	public SpriteRenderer BarS;
	public SpriteRenderer BarE;
	// Sprites used for button
	public SpriteRenderer Button;
	// Graphic resources
	public Sprite StartSprite;
	public Sprite EndSprite;
	public Sprite ButtonSprite;
	// Progress state , value between 0 and 1
	public float Progress;
	// Renderer sorting order, all object will be placed above this value
	public int SortingOrder;
	// Listener object for delegate managment
	public ProgressBarListener Listener; 
	// If button click by user and still pressed
	private bool buttonInTouch = false;
	
	
	void Start()
	{
		if (Listener != null)
		{
			float val;
			Listener.ValueSetup(BarId, out val);
			Progress = val;
			UpdateObjects(this);
		}
		UpdateButton();
	}
	
	// Update button position based on Progress value
	void UpdateButton()
	{
		if (Button != null && PointS != null && PointE != null)
			Button.gameObject.transform.position = Vector3.Lerp(PointS.gameObject.transform.position, PointE.gameObject.transform.position, Progress);
	}

	// Detect if point is inside game object coordinates
	bool PointInside(GameObject go, Vector2 point)
	{
		// The pointer is converted to a world point and tested against the button's Collider2D,
		// which UpdateObjects adds when it creates the button.
		Vector2 pos = Camera.main.ScreenToWorldPoint(point);
		return go.collider2D.OverlapPoint(pos);
	}
	
	// Updates Progress value based on finger position
	void UpdateProgress()
	{
		float last = Progress;
		
		Vector3 s = Camera.main.WorldToScreenPoint(PointS.transform.position);
		Vector3 e = Camera.main.WorldToScreenPoint(PointE.transform.position);
		
		Vector3 v = e - s;
		Vector3 w = Input.mousePosition - s;		
		Vector3 uv = v.normalized;
		// Projects the pointer onto the cap-to-cap line in screen space. With caps at (100,200)
		// and (300,200) and the pointer at (250,260), the result is 150 / 200 = 0.75. Points
		// before the start cap clamp to 0.
		Progress = Mathf.Clamp(Vector3.Dot(uv, w) / Vector3.Dot(uv, v), 0, 1);

		// The listener hears only real changes, but the sprites are laid out again every call.
		if (last != Progress && Listener != null)
						Listener.ValueChanged (BarId, Progress);

		UpdateObjects(this);
	}
	
	// Update every frame
	void Update () 
	{
		if (Button != null)
		{
			// User finger touch down
			if (Input.GetMouseButtonDown(0))
			{
				// If on button position
				if (PointInside(Button.gameObject, Input.mousePosition))
				{
					// Set only when the press starts on the button. Dragging then continues off
					// the button until release.
					buttonInTouch = true;
				}
			}
			// User finger touch up
			if (Input.GetMouseButtonUp(0))
			{
				buttonInTouch = false;
			}
		}
		
		// If finger still pressed, update progress
		if (buttonInTouch)
			UpdateProgress();
		
		UpdateButton();
	}

	static public void DestroyChildrens(GameObject go)
	{
		// Iterates a snapshot, because destroying children while enumerating the transform would
		// change the sequence. The recursion removes the deepest objects first.
		foreach (Transform t in go.transform.Cast<Transform>().ToArray()) 
		{
			Debug.Log ("Call " + t.gameObject.name);
			DestroyChildrens(t.gameObject);	
		}
		
		// An object with no parent is kept, so calling this on a root clears only its descendants.
		if (go.transform.parent != null)
		{
			Debug.Log ("Destroy " + go.name);
			DestroyImmediate(go);
		}
	}

	/// <summary>
	/// Restores unit scale and destroys every generated part. Nulling the references makes the next
	/// UpdateObjects rebuild them all.
	/// </summary>
	static public void Reset(ProgressBar bar)
	{
		bar.transform.localScale = new Vector3(1,1,1);

		if (bar.Button != null)
			DestroyImmediate(bar.Button.gameObject);
		if (bar.BarS != null)
			DestroyImmediate(bar.BarS.gameObject);
		if (bar.BarE != null)
			DestroyImmediate(bar.BarE.gameObject);
		if (bar.PointS != null)
			DestroyImmediate(bar.PointS.gameObject);
		if (bar.PointE != null)
			DestroyImmediate(bar.PointE.gameObject);

			bar.PointS = null;
			bar.PointE = null;
			bar.BarS = null;
			bar.BarE = null;
			bar.Button = null;
	}

	// Set objects position and emerge
	static public void UpdateObjects(ProgressBar bar)
	{
		GameObject go = null;
		
		// Nothing is built or updated unless both StartSprite and EndSprite are set.
		if (bar.StartSprite != null && bar.EndSprite != null)
		{
			if (bar.PointS == null)
			{
				go = new GameObject("PointS");
				bar.PointS = go.AddComponent<SpriteRenderer>();
				bar.PointS.sortingOrder = bar.SortingOrder;
				// The start cap is the left half of the texture, pivoted at its right edge so it
				// ends exactly at PointS. For a 64-pixel texture that is pixels 0..32. PointE uses
				// the right half, pivoted at its left edge.
				Sprite sprite =  Sprite.Create(bar.StartSprite.texture, new Rect(0,0,bar.StartSprite.texture.width / 2, bar.StartSprite.texture.height), new Vector2(1, 0.5f));
				sprite.name = "PointS";
				bar.PointS.sprite = sprite;
				go.transform.parent = bar.transform;
				go.transform.localPosition = new Vector3(-1,0,0);	
			}
			else
			{
				bar.PointS.sortingOrder = bar.SortingOrder;
			}
			
			if (bar.PointE == null)
			{
				go = new GameObject("PointE");
				bar.PointE = go.AddComponent<SpriteRenderer>();
				bar.PointE.sortingOrder = bar.SortingOrder;
				Sprite sprite = Sprite.Create(bar.EndSprite.texture, new Rect(bar.EndSprite.texture.width / 2,0,bar.EndSprite.texture.width / 2, bar.EndSprite.texture.height), new Vector2(0, 0.5f));
				sprite.name = "PointE";
				bar.PointE.sprite = sprite;
				go.transform.parent = bar.transform;
				go.transform.localPosition = new Vector3(1,0,0);	
			}
			else
			{
				bar.PointE.sortingOrder = bar.SortingOrder;
			}
			
			if (bar.PointS != null && bar.PointE != null)
			{
				// Angle between points
				Vector2 s = bar.PointS.transform.position;
				Vector2 e = bar.PointE.transform.position;
				
				Vector2 dif = e - s;

				// Line direction in degrees. Every part is rotated to it, so the bar can lie at
				// any angle.
				float angle = Mathf.Rad2Deg * Mathf.Atan2(dif.y, dif.x); 
				
				if (bar.BarS == null)
				{
					go = new GameObject("BarS");
					bar.BarS = go.AddComponent<SpriteRenderer>();
					bar.BarS.sortingOrder = bar.SortingOrder;
					// A one-pixel column from the middle of the start texture, pivoted at its left
					// edge. Scaling it in x stretches it from PointS toward PointE.
					Sprite sprite =  Sprite.Create(bar.StartSprite.texture, new Rect(bar.StartSprite.texture.width / 2,0,1, bar.StartSprite.texture.height), new Vector2(0.0f, 0.5f));
					sprite.name = "BarS";
					bar.BarS.sprite = sprite;
					go.transform.parent = bar.PointS.transform;
				}
				else
				{
					go = bar.BarS.gameObject;
					bar.BarS.sortingOrder = bar.SortingOrder;
				}
				
				// Sprite.Create defaults to 100 pixels per unit, so one pixel is 0.01 units and
				// distance × 100 × Progress gives the strip length in pixels. Dividing by the
				// bar's x scale undoes the parent scaling. With caps 2 units apart, Progress 0.25
				// and scale 1, the strip is 50 pixels, or 0.5 units.
				go.transform.localScale = new Vector3(dif.magnitude * 100 * bar.Progress / bar.transform.localScale.x,1,1);
				go.transform.localPosition = Vector3.zero;
				bar.PointS.transform.eulerAngles = new Vector3(0,0,angle);
				
                bar.BarS.transform.eulerAngles = new Vector3(0,0,angle);
				
				if (bar.BarE == null)
				{
					go = new GameObject("BarE"); 
					bar.BarE = go.AddComponent<SpriteRenderer>();
					bar.BarE.sortingOrder = bar.SortingOrder;
					// Pivoted at its right edge under PointE, so it reaches back toward PointS and
					// covers the remaining 1 - Progress.
					Sprite sprite = Sprite.Create(bar.EndSprite.texture, new Rect(bar.EndSprite.texture.width / 2,0,1, bar.EndSprite.texture.height), new Vector2(1.0f, 0.5f));
					sprite.name = "BarE";
					bar.BarE.sprite = sprite;
					go.transform.parent = bar.PointE.transform;
				}
				else
				{
					go = bar.BarE.gameObject;
					bar.BarE.sortingOrder = bar.SortingOrder;

				}
				
				go.transform.localScale = new Vector3(dif.magnitude * 100 * (1- bar.Progress) / bar.transform.localScale.x, 1, 1);
				go.transform.localPosition = Vector3.zero;
				bar.PointE.transform.eulerAngles = new Vector3(0,0,angle);
                bar.BarE.transform.eulerAngles = new Vector3(0,0,angle);
				
				if (bar.Button == null)
				{
					go = new GameObject("Button");
					bar.Button = go.AddComponent<SpriteRenderer>();
					// One sorting order above the bar so the button always draws on top of it.
					bar.Button.sortingOrder= bar.SortingOrder + 1;
					bar.Button.sprite = bar.ButtonSprite;
					go.transform.parent = bar.transform;
					// The collider is what PointInside tests when a press starts.
					go.AddComponent<BoxCollider2D>();
				}
				else
				{
					bar.Button.sortingOrder = bar.SortingOrder + 1;
					bar.Button.sprite = bar.ButtonSprite;
					go = bar.Button.gameObject; 
				}
				go.transform.eulerAngles = new Vector3(0,0,angle);
				go.transform.position = Vector3.Lerp(bar.PointS.transform.position, bar.PointE.transform.position, bar.Progress);
			}
		}
	}
}
