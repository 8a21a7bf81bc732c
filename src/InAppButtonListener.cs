/*
 * Handles menu buttons by sending each target to a scene load, an ad call, a store link or an
 * InAppViewer action. It keeps the buy button hidden while the product on screen is owned. Awake
 * subscribes to the viewer's item changes and to purchase state changes, and OnDestroy removes
 * both handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InAppButtonListener : ButtonListener
{
	public List<StoreAppItem> appstoreItems = new List<StoreAppItem>();
	public List<StoreAppItem> androidItems = new List<StoreAppItem>();

	/// <summary>
	/// Static, so it survives across instances and scene loads. With three androidItems, successive
	/// initializations show entries 0, 1, 2, then 0 again. storeIndex remembers the entry shown for
	/// the later click.
	/// </summary>
	static int storeItem = 0;
	int storeIndex = 0;

	public TextMesh buttonText;
		

	static Dictionary<string, int> gameLevels = new Dictionary<string, int>()
	{
		{ "game01", 0},
		{ "game02", 0},
		{ "game03", 0},
		{ "game04", 1},
		{ "game05", 1},
		{ "game06", 1},
		{ "game07", 2},
		{ "game08", 2},
		{ "game09", 2},
		{ "game10", 3},
		{ "game11", 3},
		{ "game12", 3},
		{ "game13", 4},
		{ "game14", 4},
		{ "game15", 4},
		{ "game16", 5},
		{ "game17", 5},
		{ "game18", 5},
		{ "game19", 6},
		{ "game20", 6},
		{ "game21", 6},
		{ "game22", 7},
		{ "game23", 7},
		{ "game24", 7},
		{ "game25", 8},
		{ "game26", 8},
		{ "game27", 8},
		{ "game28", 9},
		{ "game29", 9},
		{ "game30", 9},
		{ "game31", 10},
		{ "game32", 10},
		{ "game33", 10},
		{ "game34", 11},
		{ "game35", 11},
		{ "game36", 11},
		{ "game37", 12},
		{ "game38", 12},
		{ "game39", 12},
		{ "game40", 13},
		{ "game41", 13},
		{ "game42", 14},
		{ "game43", 14},
		{ "game44", 15},
		{ "game45", 15},
		{ "game46", 15}
	};

	void InAppItemChanged(object sender, string ItemId)
	{
		Debug.Log ("InAppItemChanged");

        // Runs whenever the viewer switches item. The buy button is hidden if that item is already
        // available and shown otherwise.
        Button button = FindWithTarget("buy");

        if (button != null)
        {
            if (InAppManager.IsProductAvailable (ItemId))
                 { 
                     Debug.Log ("Product is purchased");
                     button.Hide(); 
                 }
            else 
                { 
                    button.Show();
                    Debug.Log ("Product not purchased"); 
                }
        } 
	}

	void Awake()
	{
		Debug.Log ("Set delegate");
		InAppViewer.ItemChanged += new InAppItemChanged(InAppItemChanged);
		InAppManager.PurchaseStateChanged += HandlePurchaseStateChanged;
	}
	
	void OnDestroy()
	{
		// Removing a freshly created delegate still detaches the handler, because delegate removal
		// matches by target and method.
		InAppViewer.ItemChanged -= new InAppItemChanged(InAppItemChanged);
		InAppManager.PurchaseStateChanged -= HandlePurchaseStateChanged;
	}

	void HandlePurchaseStateChanged (object sender, InAppPurchaseArgs e)
	{
		// The button follows the item currently on screen rather than e.product, so a purchase of
		// another item leaves it consistent with what is shown.
		string ItemId = InAppViewer.Instance.GetActiveItemId();

		Button button = FindWithTarget("buy");
		
		if (button != null)
		{
			if (InAppManager.IsProductAvailable (ItemId)) 
				button.Hide (); 
			else
				button.Show (); 
		}
	}
	
    // Button initialization delegate
    public override void ButtonInitialize(Button button)
    {
		if (button.Target == "freesolitaire" && androidItems.Count > 0)
						{
							storeIndex = storeItem;
							storeItem = (storeItem + 1) % androidItems.Count;
							buttonText.text = androidItems[storeIndex].appText;
						}
			

		// The inapp button is always hidden as soon as it is initialized.
		if (button.Target == "inapp")
				button.Hide ();
    }
    
    // Delegate called when user selected button
    public override void ButtonSelected(string target, int value)
    {
		switch (target)
        {
		case "options":
			FadeScene.LoadLevel ("optionsScene", 0f);
			break;
        case "game":
            FadeScene.LoadLevel("gameScene", 0f);
            break;
        // menu and the escape key both return to the main scene.
        case "menu" :
        case "escape":
            FadeScene.LoadLevel("mainScene", 0f);
            break;
			
		case "more":
			Debug.Log ("Call ShowContent more_games");
			// Falls back to a message box when the more-games content has not loaded.
			if (AdShow.IsContentReady("more_games"))
							AdShow.ShowContent("more_games");
			else
							AdShow.ShowMessage("More games","No content available, check device network settings!");
			break;
		case "restore":
			InAppManager.RestoreAllProducts();
			break;
		case "rate":
			GameRateBox.Instance.OpenRateLink();
			break;
		case "buyRight":
			InAppViewer.Instance.NextItem();
			break;
		case "buyLeft":
			InAppViewer.Instance.PrevItem();
			break;
		case "buy":
			InAppViewer.Instance.Purchase();
			break;
		case "info":
			InAppViewer.Instance.ShowInfo();
			break;
		case "freesolitaire":
			// Uses the index chosen when this button was initialized; an empty list opens nothing.
			if (androidItems.Count > 0)
				AdShow.OpenStore(androidItems[storeIndex].appId);
			break;
        }
    }
}
