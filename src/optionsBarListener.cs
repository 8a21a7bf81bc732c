/*
 * Links the options screen's volume bars to the music and sound managers: each bar starts at the
 * saved volume, and each change is saved and applied at once.
 */
using UnityEngine;

public class optionsBarListener : ProgressBarListener {
	
	public override void ValueSetup(string barId, out float value) {
		// An unknown bar id or a missing manager leaves the bar at 0.
		value = 0;
		switch(barId) {
			case "MusicVolume":
				if (MusicManager.Instance != null) value = MusicManager.Instance.GetVolume();
				break;
			case "SoundVolume":
				if (SoundManager.Instance != null) value = SoundManager.Instance.GetVolume();
				break;
		}
	}
		
	public override void ValueChanged(string barId, float value) {
		switch(barId) {
			case "MusicVolume":
				if (MusicManager.Instance != null) MusicManager.Instance.SetVolume(value);
				break;
			case "SoundVolume":
				if (SoundManager.Instance != null) SoundManager.Instance.SetVolume(value);
				break;
		}
	}
}
