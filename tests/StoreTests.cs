/*
 * Tests how the exit box reply is parsed and how InAppManager decides that a product is purchased
 * or available. The availability test sets up its own product list, dummy store and preferences on
 * static state. Parallel test runs are turned off because both test classes share that static
 * engine and host state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StoreTests
{
    [Fact]
    public void ExitBoxReplyIsReadIntoItsKeys()
    {
        // The reply is flat JSON with string values and yields exactly its two keys.
        var reply = SysMessageBox.JsonToDictionary("{\"messageId\":\"ExitGame\",\"buttonId\":\"1\"}");

        Assert.Equal("ExitGame", reply["messageId"]);
        Assert.Equal("1", reply["buttonId"]);
        Assert.Equal(2, reply.Count);
    }

    [Fact]
    public void AvailabilityFollowsPurchaseUnlockAndGroupKey()
    {
        Host.Reset();
        var list = new InAppProductList { productList = new List<InAppProduct>() };
        foreach (string id in new[] { "item.bought", "item.unlocked", "item.pack", "item.grouped", "item.none" })
            list.productList.Add(new InAppProduct { ProductId = id, ProductType = InAppProductType.Store });
        // item.pack carries the group key "levels" and item.grouped lists that group, so unlocking
        // the pack makes item.grouped available without writing a preference for it.
        list.productList[2].GroupUnlockKey = "levels";
        list.productList[3].GroupIds = new List<string> { "levels" };
        InAppManager.Store = new GameObject("Store").AddComponent<InAppDummyStore>();
        InAppManager.Store.ProductList = list;

        // A preference stored under a product id makes that product count as purchased.
        PlayerPrefs.SetString("item.bought", "P");
        InAppManager.UnlockProduct("item.unlocked");
        InAppManager.UnlockProduct("item.pack");

        Assert.True(InAppManager.IsProductPurchased("item.bought"));
        Assert.True(InAppManager.IsProductAvailable("item.bought"));
        // Unlocking makes a product available without counting it as purchased.
        Assert.False(InAppManager.IsProductPurchased("item.unlocked"));
        Assert.True(InAppManager.IsProductAvailable("item.unlocked"));
        Assert.True(InAppManager.IsProductAvailable("item.grouped"));
        Assert.False(PlayerPrefs.HasKey("item.grouped"));
        Assert.False(InAppManager.IsProductAvailable("item.none"));
    }
}
