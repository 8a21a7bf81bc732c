/*
 * Handles hits on the player, with all three contact callbacks running the same steps: each hit
 * spends one from the static extraLife count. Below zero, the player explodes and the game is
 * flagged as ended; otherwise a small explosion plays and the player is immune for three seconds
 * while its sprite blinks.
 */
using UnityEngine;

public class MyPlayer : MonoBehaviour {
	public GameObject explode;
	public GameObject smallExplode;
	public AudioClip extraSound;
	
	public static bool touched = false;
	public static int extraLife = 0; 
	private bool useExtraLife = false;
	private float extraLifeTimer;
	private Color extraColor;
	void Awake() {
		touched = false;
	}
	void Update() {
		if (useExtraLife) {
			extraLifeTimer -= Time.deltaTime;
			if (extraLifeTimer < 0) {
				extraLifeTimer = 0;
				useExtraLife = false;
			}
			// At 1440 degrees per second the sprite blinks four times a second, and alpha (f*0.5)
			// stays full whenever cos is at least 0. At timer 3.0 the angle is 4320 degrees, cos
			// is 1, f is 4, capped to 2, so alpha is 1.
			float f = Mathf.Cos(extraLifeTimer * 1440 * Mathf.Deg2Rad) + 1.0f;
			f *= 2;
			if (f > 2) f = 2;
			
			extraColor = new Color(0, 0.9f, 1, f * 0.5f);
			
			SpriteRenderer sr = renderer as SpriteRenderer;
			sr.color = extraColor;
		}
	}
	/// <summary>
	/// Runs every physics step while touching, so contact that outlasts immunity costs another
	/// life.
	/// </summary>
	void OnCollisionStay2D (Collision2D collision) {
		if (touched) return;
		if (useExtraLife) return;
			
		audio.Play();
		extraLife--;
		if (extraLife<0) {
			Instantiate(explode, transform.position, Quaternion.identity);
			touched = true;
			GameController.isGameEnd = true;
		}
		else {
			Instantiate(smallExplode, transform.position, Quaternion.identity);
			extraColor = Color.white;
			useExtraLife = true;
			extraLifeTimer = 3.0f;
			audio.PlayOneShot(extraSound);
		}
	}
	void OnCollisionEnter2D (Collision2D collision) {
		if (touched) return;
		if (useExtraLife) return;
		
		audio.Play();
		extraLife--;
		if (extraLife < 0) {
			Instantiate(explode, transform.position, Quaternion.identity);
			touched = true;
			GameController.isGameEnd = true;
		}
		else {
			Instantiate(smallExplode, transform.position, Quaternion.identity);
			extraColor = Color.white;
			useExtraLife = true;
			extraLifeTimer = 3.0f;
			audio.PlayOneShot(extraSound);
		}
	}
	void OnTriggerEnter2D (Collider2D collider) {
		if (touched) return;
		if (useExtraLife) return;
		
		audio.Play();
		extraLife--;
		if (extraLife<0) {
			Instantiate(explode, transform.position, Quaternion.identity);
			touched = true;
			GameController.isGameEnd = true;
		}
		else {
			Instantiate(smallExplode, transform.position, Quaternion.identity);
			extraColor = Color.white;
			useExtraLife = true;
			extraLifeTimer = 3.0f;
			audio.PlayOneShot(extraSound);
		}
	}
}
