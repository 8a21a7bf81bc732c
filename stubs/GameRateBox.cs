// Stand-in for the rate-this-game plug-in: OpenRateLink opens this game's store page.
using UnityEngine;

public class GameRateBox
{
    public static readonly GameRateBox Instance = new GameRateBox();
    public string AppId = "com.example.game";

    public void OpenRateLink()
    {
        AdShow.OpenStore(AppId);
    }
}
