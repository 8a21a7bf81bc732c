/*
 * Runs one round of play. Awake resets the static score and flags, hides the banner, fades the
 * music and tints the walls. Update then turns elapsed time into points and reads taps that launch
 * the box left or right. Once isGameEnd and MyPlayer.touched are both true, it saves the score and
 * loads the result scene. points, isGameEnd and isGameStarted are public statics, so BoxArrow and
 * others reach them directly, and each Awake clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameController : MonoBehaviour 
{

	public List<Color> colorList;
	public GameObject extraLife;


	public GameObject wallL;
	public GameObject wallR;
	public GameObject wallU;
	public GameObject wallD;
	public GameObject wallC;
	public GameObject wallL2;
	public GameObject wallR2;

	public AudioClip pointSound;
	public AudioClip explodeSound;
	public AudioClip getreadySound;
	public AudioClip playSound;
	public AudioClip jumpSound;

	public GameObject lineObj;
	public GameObject boxObj;
	public GameObject explodeObj;

	public SpriteCounter pointCounter;

	/// <summary>
	/// Accumulates fractional points at 4 per second. After 2.6 seconds it holds 10.4 and points
	/// shows 10.
	/// </summary>
	private float fpoints = 0.0f;
	public static int points;
	public static bool isGameEnd;
	public static bool isGameStarted;
	bool endGameNow;
	/// <summary>
	/// Seconds since this controller woke, starting at 0. Taps are ignored until it reaches 1.
	/// </summary>
	float AcceptTouches;
	float nextLine;
	int oldExtraLife;

	void ChangeBackground()
	{
		// Range with int bounds excludes the upper bound, so colorList must not be empty.
		int rnd = UnityEngine.Random.Range(0, colorList.Count);

		Color color = new Color(colorList[rnd].r, colorList[rnd].g, colorList[rnd].b, 1.0f);

		SpriteRenderer renderer;

		renderer = wallL.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallR.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallU.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallD.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallL2.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallR2.renderer as SpriteRenderer;
		renderer.color = color;
		renderer = wallC.renderer as SpriteRenderer;
		
		// The centre wall gets the same colour but at 0.18 alpha. The other six walls are opaque.
		color.a = 0.18f;
		renderer.color = color;
	}

	void OnDestroy()
	{
		// Paired with the HideContent call in Awake, so the banner is hidden only while this
		// scene's controller exists.
		AdShow.ShowContent("main_banner");
	}

	// Use this for initialization
	void Awake ()
	{
		AdShow.HideContent("main_banner");
		MusicManager.Instance.FadeStop(2.5f);
		ChangeBackground();
		Blocks.moveForce = -120;
		isGameEnd = false;
		points = 0;
		isGameStarted = false;
		audio.PlayOneShot(getreadySound);
		endGameNow = false;
		// Zero gravity holds the box in place until the first tap sets 1.5.
		boxObj.rigidbody2D.gravityScale = 0;

		if (InAppManager.IsProductAvailable("item.extralife"))
						MyPlayer.extraLife = 1;
				else
						MyPlayer.extraLife = 0;


	}

	void Start()
		{
			pointCounter.Value = 0;
			CheckExtraLife();
		}

	void CheckExtraLife()
	{
		if (MyPlayer.extraLife > 0)
			extraLife.SetActive(true);
		else
			extraLife.SetActive(false);


	}

	void CheckEnd()
	{
	 	if(isGameEnd == false)
			return;

		// endGameNow makes the save and scene load happen once, even though CheckEnd runs every
		// frame after the end.
		if(MyPlayer.touched && !endGameNow)
		{
			MusicManager.Instance.FadePlay(2.5f);
			PlayerPrefs.SetInt("Result", points);
			FadeScene.LoadLevel("resultScene", 0f);
			endGameNow = true;
			Debug.Log("End game now");
		}
	}

	// Update is called once per frame
	void Update () 
	{
		 AcceptTouches += Time.deltaTime;

		if(isGameStarted)
		{

			if(isGameEnd == false)
			{
				fpoints += Time.deltaTime * 4;
				points = (int)fpoints;
				pointCounter.Value = points;
			}
			CheckEnd();
		}

		CheckExtraLife ();

		

		CheckFingerTouch();
	}

	void CheckFingerTouch()
	{

		// Inputs are dropped after the end and during the first second, so a tap carried over from
		// the previous scene does not launch the box.
		if(isGameEnd == true || AcceptTouches < 1.0f)
			return;


		
		if(Input.GetMouseButtonDown(0))
						{
							if(isGameStarted == false)
								{
									isGameStarted = true;
									audio.PlayOneShot(playSound);
								}

							Vector2 touch = Camera.main.ScreenToWorldPoint (Input.mousePosition);

							// The tap side is judged against world x = 0. Tapping left of it
							// pushes the box up-left with (-100, 250) and spins it with torque +6.
							// Tapping right mirrors both.
							if(touch.x < 0)
							{
								if(boxObj != null && MyPlayer.touched == false)
										{
											boxObj.rigidbody2D.gravityScale = 1.5f;
											// Clearing velocity and spin first makes every jump
											// the same, whatever the box was doing before.
											boxObj.rigidbody2D.velocity = Vector2.zero;
											boxObj.rigidbody2D.AddForce(new Vector2(-100, 250));
											boxObj.rigidbody2D.angularVelocity = 0;
											boxObj.rigidbody2D.AddTorque(6.0f);
											
											audio.PlayOneShot(jumpSound);
										}
							}
							else
							{
								if(boxObj != null && MyPlayer.touched == false)
										{
											boxObj.rigidbody2D.gravityScale = 1.5f;
											boxObj.rigidbody2D.velocity = Vector2.zero;
											boxObj.rigidbody2D.AddForce(new Vector2(100, 250));
											boxObj.rigidbody2D.angularVelocity = 0;
											boxObj.rigidbody2D.AddTorque(-6.0f);
											
											
											audio.PlayOneShot(jumpSound);
										}
							}

						}


	}
	void CheckTouch()
	{
		// Same jump as CheckFingerTouch, but it picks the side by mouse button: button 0 jumps
		// left and button 1 jumps right.
		if(isGameEnd == true || AcceptTouches < 1.0f)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			if(isGameStarted == false)
				audio.PlayOneShot(playSound);
			isGameStarted = true;

			if(boxObj != null && MyPlayer.touched == false)
			{
				boxObj.rigidbody2D.gravityScale = 1.5f;
				boxObj.rigidbody2D.velocity = Vector2.zero;
				boxObj.rigidbody2D.AddForce(new Vector2(-100, 250));
				boxObj.rigidbody2D.angularVelocity = 0;
				boxObj.rigidbody2D.AddTorque(6.0f);

				audio.PlayOneShot(jumpSound);
			}
			
		}

		if(Input.GetMouseButtonDown(1))
		{
			if(isGameStarted == false)
				audio.PlayOneShot(playSound);
			isGameStarted = true;

			if(boxObj != null && MyPlayer.touched == false)
			{
				boxObj.rigidbody2D.gravityScale = 1.5f;
				boxObj.rigidbody2D.velocity = Vector2.zero;
				boxObj.rigidbody2D.AddForce(new Vector2(100, 250));
				boxObj.rigidbody2D.angularVelocity = 0;
				boxObj.rigidbody2D.AddTorque(-6.0f);

				
				audio.PlayOneShot(jumpSound);
			}
		}
	}
}
