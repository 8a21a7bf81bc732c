/*
 * Drives the in-app store scene: browsing items with the arrow buttons, buying, and buying what is
 * already owned, checked through the item name text, the log and whether the buy button exists.
 */
using UnityEngine;
using Xunit;

public class InAppTests
{
    static string ItemName { get { return GameObject.Find("ItemName").GetComponent<TextMesh>().text; } }

    [Fact]
    public void BrowsingWrapsAroundAtBothEnds()
    {
        Play.Scene("InAppScene");
        Assert.Equal("Extra Life", ItemName);

        // Left from the first item wraps to the last; since two steps right lead back to Extra
        // Life, the store is expected to list two items.
        Play.Tap("buyLeft");
        Assert.Equal("Ad Remover", ItemName);
        Play.Tap("buyRight");
        Assert.Equal("Extra Life", ItemName);
        Play.Tap("buyRight");
        Play.Tap("buyRight");
        Assert.Equal("Extra Life", ItemName);

        Host.Back();
        Host.Wait(1);
        Assert.Equal("mainScene", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingUnlocksHidesBuyAndGivesTheExtraLife()
    {
        Play.Scene("InAppScene");

        Play.Tap("buy");

        Assert.True(Play.Logged("PurchaseStateChanged item.extralife"));
        Assert.True(InAppManager.IsProductAvailable("item.extralife"));
        // ButtonPosition gives null once the buy button is hidden for an owned item.
        Assert.Null(Scenes.ButtonPosition("buy"));
        Play.Tap("game");
        Assert.Equal(1, MyPlayer.extraLife);
        Assert.True(GameObject.Find("ExtraLife").activeSelf);
    }

    [Fact]
    public void AdRemoverRemovesTheAds()
    {
        Play.Scene("InAppScene");
        Play.Tap("buyRight");

        Play.Tap("buy");
        // The result scene is expected to log the removal and show no full-screen ad.
        Host.Start("resultScene");

        Assert.True(Play.Logged("AdShow: ads removed"));
        Assert.False(Play.Logged("AdShow: show main_full"));
    }

    [Fact]
    public void OwnedProductIsNotBoughtAgain()
    {
        Play.Scene("InAppScene");
        InAppManager.UnlockProduct("item.extralife");
        Host.Start("InAppScene");
        Host.Step(Host.FrameTime);
        Assert.Null(Scenes.ButtonPosition("buy"));

        // A second purchase only logs that the product is owned, and no purchase event follows.
        InAppManager.PurchaseProduct("item.extralife");

        Assert.True(Play.Logged("Product is already available!"));
        Assert.False(Play.Logged("PurchaseStateChanged item.extralife"));
        // The other item is not owned, so its buy button shows again.
        Play.Tap("buyRight");
        Assert.NotNull(Scenes.ButtonPosition("buy"));
    }
}
