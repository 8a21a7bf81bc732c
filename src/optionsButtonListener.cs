/*
 * Handles options screen buttons: escape and the main button both return to the main menu scene.
 */
using UnityEngine;

public class optionsButtonListener : ButtonListener {
	public override void ButtonInitialize(Button button) {
		
	}
	
	public override void ButtonSelected(string target, int value) {
		switch(target) {
			case "escape":
			case "main":
				FadeScene.LoadLevel("mainScene");
				break;
		}
	}
}
