/*
 * Handles result screen buttons: navigation, store and social actions, plus one button that
 * advertises a different app each time it is set up. A static counter walks androidItems
 * round-robin across screen loads. The chosen index is kept so that a press opens that same app's
 * store page.
 */
using UnityEngine;

[System.Serializable]
public class StoreAppItem {
	public string appText;
	public string appId;
}

public class resultButtonListener : ButtonListener {
	static int storeItem = 0;
	public TextMesh buttonText;
	int storeIndex;
	
	public System.Collections.Generic.List<StoreAppItem> appstoreItems = new System.Collections.Generic.List<StoreAppItem>();
	public System.Collections.Generic.List<StoreAppItem> androidItems = new System.Collections.Generic.List<StoreAppItem>();
	
	public override void ButtonInitialize(Button button) {
		if (button.Target == "freesolitaire" && androidItems.Count > 0) {
			storeIndex = storeItem;
			// With three items and storeItem at 2, this screen uses item 2 and the next one uses
			// item 0.
			storeItem = (storeItem+1) % androidItems.Count;
			buttonText.text = androidItems[storeIndex].appText;
		}
		if (button.Target == "inapp")
			button.Hide();
	}
	
	public override void ButtonSelected(string target, int value) {
		switch(target) {
			case "options": FadeScene.LoadLevel("optionsScene"); break;
			case "game": FadeScene.LoadLevel("gameScene"); break;
			case "escape": 
			case "menu": FadeScene.LoadLevel("mainScene"); break;
			case "more": 
				Debug.Log("Call ShowContent more_games");
				if (AdShow.IsContentReady("more_games")) 
					AdShow.ShowContent("more_games");
				else AdShow.ShowMessage("More games", "No content available, check device network settings!"); 
				break;
			case "scores": 
				SocialManager.Instance.ShowLeaderboardUI();
				break;
			case "rate": 
				GameRateBox.Instance.OpenRateLink();
				break;
			case "inapp":
				FadeScene.LoadLevel("InAppScene"); 
				break;
			case "freesolitaire":
				AdShow.OpenStore(androidItems[storeIndex].appId);
				break;
		}
	}
}
