/*
 * Keeps one looping music player alive across scenes, saves the chosen music volume in
 * PlayerPrefs, and starts or stops playback as the volume rises above zero or drops to it.
 * FadeStop remembers the current volume and spawns a fade to silence; FadePlay fades back to that
 * remembered level.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour {
	
	public static MusicManager Instance { get; private set; }
	
	public float BaseVolume = 0.5f;
	float fadeStopVolume;
	
	void Awake() {
		if (Instance == null) { 
			Instance = this;
			DontDestroyOnLoad(gameObject);			
		} else {
			DestroyObject(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		audio.loop = true;
		audio.volume = GetVolume();
		if (audio.volume > 0) 
			audio.Play();
	}
	
	public bool IsPlaying {
		get { return audio.isPlaying;}
	}
	
	/// <summary>
	/// Starts only when not already playing and the clip has loaded, so repeated volume changes
	/// don't restart the track.
	/// </summary>
	public void Play() {
		if (!audio.isPlaying && audio.clip.isReadyToPlay)	
			audio.Play();
	}
	
	public void Stop() {
		if (audio.isPlaying) {
			audio.Stop();
		}
	}
	
	public void Pause() {
		if (audio.isPlaying) {
			audio.Pause();
		}
	}
	
	/// <summary>
	/// Unlike the Volume setter, this also saves the value, so fades done through Volume leave the
	/// stored setting unchanged.
	/// </summary>
	public void SetVolume(float volume) {
		PlayerPrefs.SetFloat("MusicVolume", volume);
		if (audio != null) {
			audio.volume = volume;
			if (audio.volume > 0) {
				Play();
			} else {
				Stop();
			}
		} else {
			Debug.Log("AudioSource not set yet!");
		}
	}
	
	public float GetVolume() {
		if (PlayerPrefs.HasKey("MusicVolume")) {
			return PlayerPrefs.GetFloat("MusicVolume");
		} else {
			return BaseVolume;
		}
	}
	
	public float Volume {
		get { return audio.volume;}
		set {
			audio.volume = value;
			if (audio.volume > 0) {
				Play();
			} else {
				Stop();
			}
		}
	}
	
	public void FadeStop(float fadeTime=1) {	
		fadeStopVolume = Volume;
		
		GameObject fade = Instantiate(Resources.Load("MusicFade"), Vector3.zero, Quaternion.identity) as GameObject;
		MusicFade fader = fade.GetComponent<MusicFade>();
		fader.Stop(fadeTime);
	}
	
	/// <summary>
	/// Before any FadeStop, the remembered level is still 0, so this fades to silence.
	/// </summary>
	public void FadePlay(float fadeTime=1) {
		GameObject fade = Instantiate(Resources.Load("MusicFade"), Vector3.zero, Quaternion.identity) as GameObject;
		MusicFade fader = fade.GetComponent<MusicFade>();
		fader.Play(fadeStopVolume, fadeTime);
	}
}
