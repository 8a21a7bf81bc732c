/*
 * Runs the results screen: it shows ad content, loads the last and best scores, saves a new best,
 * displays both, reports the score, then plays one sound after a second.
 */
using UnityEngine;

public class ResultController : MonoBehaviour {
	public TextMesh pointText;
	public TextMesh bestText;
	public AudioClip recordSound;
	public AudioClip tryagainSound;
	
	private AudioClip sound;
	private int points;
	private int recordPoints;
	
	private float timer;
	private bool playSound;
	
	void Awake() {
		AdShow.ShowContent("main_full");
		
		points = PlayerPrefs.GetInt("Result");
		
		recordPoints = PlayerPrefs.GetInt("Record");
		
		// Only a strictly higher score counts as a record; a tie plays the try-again sound.
		if (points > recordPoints) {
			sound = recordSound;
			recordPoints = points;
			PlayerPrefs.SetInt("Record", recordPoints);
		}
		else {
			sound = tryagainSound;
		}
		
		pointText.text = points.ToString();
		bestText.text = recordPoints.ToString();
		
		timer = 1.0f;
		playSound = false;
		
		SocialManager.Instance.SubmitScore(points, "LEADERBOARD_ID");
		SocialManager.Instance.UpdateAchievements(points);
	}
	
	void Update() {
		timer -= Time.deltaTime;
		
		if (timer < 0 && !playSound) {
			playSound = true;
			if (sound != null) {
				audio.PlayOneShot(sound);
			}
		}
	}
}
