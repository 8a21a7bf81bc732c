/*
 * Singleton that applies the saved sound volume to AudioListener.volume, the global level for all
 * audio, and saves new values set from the options screen.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager Instance { get; private set; }
	
	public float BaseVolume = 0.5f;
	
	// Use this for initialization
	void Start () {
		if (Instance == null) { 
			Instance = this;
			DontDestroyOnLoad(gameObject);			
			AudioListener.volume = GetVolume();
			// Nothing needs per-frame work, so the component disables itself after setup.
			enabled = false;
		} else {
			DestroyObject(gameObject);
		}
	}
	
	public void SetVolume(float volume) {
		PlayerPrefs.SetFloat("SoundVolume", volume);
		AudioListener.volume = volume;
	}
	
	public float GetVolume() {
		if (PlayerPrefs.HasKey("SoundVolume")) {
			return PlayerPrefs.GetFloat("SoundVolume");
		} else {
			return BaseVolume;
		}
	}
	
}
