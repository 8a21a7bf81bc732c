/*
 * Routes main menu buttons to scenes, social and store features, and an exit dialog. Escape opens
 * a system message box with three buttons, and Response handles its JSON reply, where buttonId is
 * the pressed button's index as text.
 */
using UnityEngine;
using System.Collections.Generic;

public class mainButtonListener : ButtonListener {
	
	public override void ButtonInitialize(Button button) {
		if (button.Target == "inapp")
			button.Hide();
	}
	
	public override void ButtonSelected(string target, int value) {
		switch(target) {
			case "escape": 
				SysMessageBox.Show("ButtonListener", "ExitGame", "Exit Game?", null, new string[] {"More Games", "Yes", "No"});
				break;
			case "options": 
				FadeScene.LoadLevel("optionsScene"); 
				break;
			case "game": FadeScene.LoadLevel("gameScene"); break;
			case "more": 
				Debug.Log("Call ShowContent more_games");
				// Shows a message instead when no more-games content has loaded.
				if (AdShow.IsContentReady("more_games")) 
					AdShow.ShowContent("more_games");
				else AdShow.ShowMessage("More games", "No content available, check device network settings!"); 
				break;
			case "ach":
				SocialManager.Instance.ShowAchievementsUI();
				break;
			case "rate":
				GameRateBox.Instance.OpenRateLink();
				break;
			case "inapp":
				Debug.Log("InApp selected");
				FadeScene.LoadLevel("InAppScene");
				break;
			case "facebook": AdShow.OpenFacebookPage("000000000000000"); break;
			case "twitter": AdShow.OpenTwitterPage("ExampleGameStudio"); break;
		}
	}
	
	void Response(string response) {
		Debug.Log("Response: " + response);
		
		Dictionary<string, string> dict = SysMessageBox.JsonToDictionary(response);
		switch(dict["messageId"]) {
			case "ExitGame" :
				switch(dict["buttonId"]) {
					// Index 0 is More Games: it shows the content if ready, otherwise it opens the
					// developer page. Index 1 (Yes) and an escape reply quit; index 2 (No) does
					// nothing.
					case "0": 
						if (AdShow.IsContentReady("more_games"))
							AdShow.ShowContent("more_games");
						else AdShow.OpenDeveloperPage("Example+Game+Studio");
						break;
					case "1": 
						Application.Quit(); 
						break;
					case "2": break;
					case "escape": Application.Quit(); break;
				}
				break;
		}
	}
}
