/*
 * Keeps one persistent object that removes ads when the ad-remover item is bought or restored. The
 * static initialized flag lets only the first instance subscribe and survive scene loads. Every
 * later copy destroys itself, so the handler is registered once.
 */
using UnityEngine;

public class InAppController : MonoBehaviour
{
	
	public static bool initialized = false;

	void Awake()
	{
		if (!initialized)
		{
			InAppManager.PurchaseStateChanged += new System.EventHandler<InAppPurchaseArgs>(HandlePurchaseStateChanged);
			initialized = true;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

	void HandlePurchaseStateChanged (object sender, InAppPurchaseArgs e)
	{
		Debug.Log ("PurchaseStateChanged " + e.product.ProductId);
		switch(e.purchaseState)
		{
		case InAppPurchaseState.Purchased :
			if (e.product.ProductId == "item.adremover")
				AdShow.RemoveAds();
			break;
		case InAppPurchaseState.Restored:
			if (e.product.ProductId == "item.adremover")
				AdShow.RemoveAds();
			break;
		case InAppPurchaseState.Failed:
			break;
		case InAppPurchaseState.Refunded:
			break;
		}
	}
}
