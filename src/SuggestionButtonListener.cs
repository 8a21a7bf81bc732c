/*
 * Handles the suggestion screen's buttons. store opens the store page for a fixed app id, and
 * close or escape return to the result scene. Other targets do nothing, and button initialization
 * sets nothing up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SuggestionButtonListener : ButtonListener
{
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
	
    // Button initialization delegate
    public override void ButtonInitialize(Button button)
    {
    }
    
    // Delegate called when user selected button
    public override void ButtonSelected(string target, int value)
    {
        switch (target)
        {
			case "store":
				AdShow.OpenStore("com.example.suggestedgame");
            	break;
        	// close and the escape key share one branch, so both leave the screen the same way.
        	case "close":
			case "escape":
				FadeScene.LoadLevel("resultScene", 0f);
            	break;
        }
    }
}
