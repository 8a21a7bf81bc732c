/*
 * Handles purchases without a payment service by unlocking products locally and keeping their
 * status in PlayerPrefs. The first instance to wake registers itself as InAppManager.Store and
 * survives scene loads. Start then subscribes to manager messages, unlocks products marked
 * InitiallyUnlocked and requests the product list. Purchases of Store-type products write an
 * unlock marker and report Purchased through InAppManager, while SystemMessage shows nothing in
 * this class.
 */
using UnityEngine;

public class InAppDummyStore : InAppStore
{
  private bool initialized = false;
  
  /// <summary>
  /// Message id that ties the "update product list" prompt to its answer in SystemMessageHandler.
  /// </summary>
  private const int MSG_PRODUCTLISTUPDATE = 1000;

  void Awake()
  {
    Debug.Log("InAppDummyStore - Awake");
    
    // Only one store is kept: later copies destroy themselves, so InAppManager.Store keeps
    // pointing at the first.
    if (InAppManager.Store == null)
    {
      InAppManager.Store = this;
      DontDestroyOnLoad(gameObject);
      return;
    }
    else
    {
      Destroy(gameObject);
      return;
    }
  }

  void Start()
  {
    Debug.Log("InAppDummyStore - Start");
    
    // Guards Initialize so the event subscription and the initial unlocks happen once per
    // instance.
    if (!initialized)
    {
      initialized = true;
      Initialize();
    }
  }

  /// <summary>
  /// Flushes PlayerPrefs to disk when the app is paused, and asks for products again when it
  /// resumes.
  /// </summary>
  void OnApplicationPause(bool paused)
  {
    if (paused)
    {
      PlayerPrefs.Save();
    }
    else
    {
      RequestProducts();
    }
  }
  
  /// <summary>
  /// Null keys or values are ignored; the value is stored as a string under the product id.
  /// </summary>
  public override void SetKey(string key, string value)
  {
    if (key != null && value != null)
    {
      PlayerPrefs.SetString(key, value);
      
      if (UseCloudService)
      {
      }
    }
  }
  
  public override string GetKey(string key)
  {
    if (key != null)
    {
      // PlayerPrefs returns an empty string for a missing key, while a null key gives null here.
      return PlayerPrefs.GetString(key);
    }
    else
    {
      return null;
    }
  }

  public override bool HasKey(string key)
  {
    if (key != null)
    {
      return PlayerPrefs.HasKey(key);
    }
    else
    {
      return false;
    }
  }

  public override void DeleteKey(string key)
  {
    Debug.Log("Remove Key: " + key);
    
    if (key != null)
    {
      if (PlayerPrefs.HasKey(key))
      {
        PlayerPrefs.DeleteKey(key);
      }
      
      if (UseCloudService)
      {
      }
    }
  }

  public override bool IsCloudAvailable
  {
    get
    {
      return false;
    }
  }

  private void Initialize()
  {
    Debug.Log("InAppAppleStore - Initiallize");
    // Subscribes to the static manager event so answers to prompts reach SystemMessageHandler.
    InAppManager.MessageHandler += SystemMessageHandler;
    foreach (InAppProduct product in ProductList.productList)
    {
      if (product.InitiallyUnlocked)
      {
        // UnlockProduct writes the "U" marker only if the product is not already available, so an
        // existing status is kept.
        UnlockProduct(product.ProductId);
      }
    }
    
    RequestProducts();

    if (UseCloudService)
    {
    }
    
    return;
  }

  private void SystemMessageHandler(object sender, InAppMessageArgs args)
  {
    switch (args.messageId)
    {
      case MSG_PRODUCTLISTUPDATE:
      // Button index 0 is the first button of the prompt, "YES" for the update question, and
      // triggers a new product request.
      if (args.buttonId == 0)
      {
        RequestProducts();
      }
      break;
    }
  }
  
  public void RequestProducts()
  {
    Debug.Log("RequestProducts");
    // ProductListReady is always true in this class, so the call returns without work.
    if (!ProductListReady)
    {
    }
    else
    {
      return;
    }
  }

  public override bool ProductListReady
  {
    get
    {
      return true;
    }
  }

  public override bool CanMakePayments
  {
    get
    {
      return true;
    }
  }

  public override void PurchaseProduct(string productId)
  {
    // ProductType reads the product entry, so the id must exist in ProductList or a
    // NullReferenceException follows. The comparison is exact, so a product flagged both Store and
    // Local takes the direct unlock branch.
    if (ProductType(productId) == InAppProductType.Store)
    {
      if (ProductListReady)
      {
        if (!IsProductAvailable(productId))
        {
          Debug.Log("Unity-PurchaseProduct");
          // The marker written is "U", so afterwards IsProductUnlocked, not IsProductPurchased,
          // reports the product.
          UnlockProduct(productId);
          InAppManager.ReportPurchaseState(this, productId, InAppPurchaseState.Purchased);
        }
        else
        {
          Debug.Log("Product is already available!");
          SystemMessage(0, "InApp Purchase", "Product is already available!", "[\"OK\"]");
        }
      }
      else
      {
        Debug.Log("Products are not updated yet!");
        SystemMessage(MSG_PRODUCTLISTUPDATE, "InApp Purchase", "Products are not updated yet! Do you want to update product list now?", "[\"YES\",\"NO\"]");
      }
    }
    else
    {
      // Products that are not Store-type are unlocked directly, with no purchase report.
      UnlockProduct(productId);
    }
  }

  public override void ValidateProduct(string productId)
  {
    return;
  }
  
  public override void RestoreAllProducts()
  {
    return;
  }
  
  public override void ValidateAllProducts()
  {
    if (ValidationRequired)
    {
    }
  }

  /// <summary>
  /// Shows nothing and sends no answer, so prompts from PurchaseProduct have no visible effect
  /// here.
  /// </summary>
  public override void SystemMessage(int messageId, string title, string message, string buttons)
  {
    return;
  }

  void ThanksForThePurchase(string productId)
  {
    InAppProduct product = FindWithProductId(productId);
    if (product != null)
    {
      SystemMessage(0, "InApp Purchase", "Thank you for purchasing " + product.Title + "!", "[\"OK\"]");
    }
  }

  public override void OpenProductView(string productId)
  {
  }
}
