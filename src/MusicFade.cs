/*
 * Fades the music volume from its current level to a target over a set time, then destroys itself;
 * MusicManager spawns one and calls Play or Stop at once.
 */
using UnityEngine;

public class MusicFade : MonoBehaviour {

	float volumeS;
	float volumeE;
	float delta;
	float progress;
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	public void Play(float volume, float fadeTime) {
		volumeS = MusicManager.Instance.Volume;
		volumeE = volume;
		
		// A fadeTime of 2 gives 0.5 per second, so the target is reached in 2 seconds.
		delta = 1 / fadeTime;
		progress = 0;
	}
	
	public void Stop(float fadeTime) {
		volumeS = MusicManager.Instance.Volume;
		volumeE = 0;
		
		delta = 1 / fadeTime;
		progress = 0;
	}
	
	// Update is called once per frame
	void Update () {
		progress = Mathf.Clamp(progress + Time.deltaTime * delta, 0, 1);
		
		float volume = Mathf.Lerp(volumeS, volumeE, progress);
		
		MusicManager.Instance.Volume = volume;
		
		if (progress == 1) {
			Destroy(gameObject);
		}
	}
}
