/*
 * Static entry point the game uses for purchases, forwarding every query and command to the single
 * InAppStore held in Store. Each forwarder checks Store first, so until a store registers, queries
 * answer false or null and commands do nothing. Stores report back through ReportPurchaseState and
 * ReportSystemMessage, which raise the static PurchaseStateChanged and MessageHandler events.
 */
using UnityEngine;

public class InAppManager : MonoBehaviour
{
  public static event System.EventHandler<InAppMessageArgs> MessageHandler;
  public static event System.EventHandler<InAppPurchaseArgs> PurchaseStateChanged;
  
  /// <summary>
  /// Set by the store component when it wakes; every member below depends on it.
  /// </summary>
  public static InAppStore Store;

  public static bool CanMakePayments
  {
    get
    {
      if (Store != null)
      {
        return Store.CanMakePayments;
      }
      else
      {
        return false;
      }
    }
  }

  public static bool ProductListReady
  {
    get
    {
      if (Store != null)
      {
        return Store.ProductListReady;
      }
      else
      {
        return false;
      }
    }
  }

  public static bool IsProductAvailable(string productId)
  {
    if (Store != null)
    {
      return Store.IsProductAvailable(productId);
    }
    else
    {
      return false;
    }
  }

  public static bool IsProductPurchased(string productId)
  {
    if (Store != null)
    {
      return Store.IsProductPurchased(productId);
    }
    else
    {
      return false;
    }
  }

  public static void PurchaseProduct(string productId)
  {
    if (Store != null)
    {
      Store.PurchaseProduct(productId);
    }
  }
  public static void UnlockProduct(string productId)
  {
    if (Store != null)
    {
      Store.UnlockProduct(productId);
    }
  }

  public static void RestoreProduct(string productId)
  {
    if (Store != null)
    {
      Store.RestoreProduct(productId);
    }
  }
  public static void RestoreAllProducts()
  {
    if (Store != null)
    {
      Store.RestoreAllProducts();
    }
  }
  
  public static InAppProduct GetProductInfo(string productId)
  {
    if (Store != null)
    {
      return Store.GetProductInfo(productId);
    }
    else
    {
      return null;
    }
  }

  public static void LoadProductInfo(string productId)
  {
    if (Store != null)
    {
      Store.LoadProductInfo(productId);
    }
  }

  public static void OpenProductList()
  {
    if (Store != null)
    {
      Store.OpenProductList();
    }
  }

  public static void OpenProductView(string productId)
  {
    if (Store != null)
    {
      Store.OpenProductView(productId);
    }
  }

  /// <summary>
  /// Unlike GetProductInfo, this goes through FindWithProductId, which has no null guard on the id.
  /// </summary>
  public static InAppProduct ProductInfo(string productId)
  {
    if (Store != null)
    {
      return Store.FindWithProductId(productId);
    }
    return null;
  }

  public static void SystemMessage(int messageId, string title, string message, string buttons)
  {
    if (Store != null)
    {
      Store.SystemMessage(messageId, title, message, buttons);
    }
  }

  /// <summary>
  /// The product lookup happens only when someone is subscribed; for an id not in the product list
  /// the result is null and is passed on as is.
  /// </summary>
  public static void ReportPurchaseState(object sender, string productId, InAppPurchaseState purchaseState)
  {
    if (PurchaseStateChanged != null)
    {
      InAppProduct product = ProductInfo(productId);
      PurchaseStateChanged(sender, new InAppPurchaseArgs(product, purchaseState));
    }
  }
  
  /// <summary>
  /// Ids arrive as strings and are parsed to integers in InAppMessageArgs, so non-numeric text
  /// throws FormatException; a null id means no event is raised.
  /// </summary>
  public static void ReportSystemMessage(object sender, string messageId, string buttonId)
  {
    if ((MessageHandler != null) && (messageId != null) && (buttonId != null))
    {
      MessageHandler(sender, new InAppMessageArgs(messageId, buttonId));
    }
  }

}
