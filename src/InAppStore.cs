/*
 * Base store component: subclasses supply payment and storage, while this class decides
 * availability from per-product status strings in PlayerPrefs. A value starting with "P", "V" or
 * "U" counts as purchased, validated or unlocked. A product is available when it is purchased
 * (validated if ValidationRequired), unlocked, or in a group whose unlocking product is. Reads use
 * PlayerPrefs directly, but writes go through the virtual SetKey, HasKey and DeleteKey, which do
 * nothing here, so unlocking and locking persist only in subclasses that override them.
 */
using UnityEngine;

public class InAppStore : MonoBehaviour
{
  public InAppProductList ProductList;
  public InAppIdentifierList StoreIdentifiers;
  public bool UseCloudService;
  public int ValidationIndex = 0;
  public string ValidationSecret;
  public string ValidationURL;
  /// <summary>
  /// Switches every availability test from the "P" purchased marker to the "V" validated marker.
  /// </summary>
  public bool ValidationRequired = false;
  public bool LockRefunds;

  public virtual bool IsCloudAvailable
  {
    get
    {
      return false;
    }
  }

  public virtual bool CanMakePayments
  {
    get
    {
      return false;
    }
  }

  public virtual bool ProductListReady
  {
    get
    {
      return false;
    }
  }
  
  public virtual void SetKey(string key, string value)
  {
  }
  
  public virtual string GetKey(string key)
  {
    return string.Empty;
  }

  public virtual void DeleteKey(string key)
  {
  }

  public virtual bool HasKey(string key)
  {
    return false;
  }

  /// <summary>
  /// A missing key means not purchased; only the first character of the stored value is checked.
  /// </summary>
  public virtual bool IsProductPurchased(string productId)
  {
    Debug.Log("Unity-IsProductPurchased " + productId);
    
    if (PlayerPrefs.HasKey(productId))
    {
      return (PlayerPrefs.GetString(productId).StartsWith("P"));
    }
    else
    {
      return false;
    }
  }

  public virtual bool IsProductValidated(string productId)
  {
    Debug.Log("Unity-IsProductValidated " + productId);
    
    if (PlayerPrefs.HasKey(productId))
    {
      return (PlayerPrefs.GetString(productId).StartsWith("V"));
    }
    else
    {
      return false;
    }
  }
  
  public bool IsProductUnlocked(string productId)
  {
    Debug.Log("Unity-IsProductUnlocked " + productId);

    if (PlayerPrefs.HasKey(productId))
    {
      return (PlayerPrefs.GetString(productId).StartsWith("U"));
    }
    else
    {
      return false;
    }
  }
  
  public string FindProductIdWithUnlockKey(string key)
  {
    InAppProduct product = ProductList.FindWithUnlockKey(key);
    if (product != null)
    {
      return product.ProductId;
    }
    return null;
  }
  
  /// <summary>
  /// The id must exist in ProductList, since the result of GetProductInfo is dereferenced. Example:
  /// if "level2" lists group "pack" and "bundle" has GroupUnlockKey "pack", a purchased or unlocked
  /// "bundle" makes "level2" available.
  /// </summary>
  public bool IsGroupAvailable(string productId)
  {
    Debug.Log("IsGroupAvailable: "+productId);
    InAppProduct product = GetProductInfo(productId);
    
    if (product.GroupIds != null)
    {
      foreach (string groupId in product.GroupIds)
      {
        Debug.Log("GroupId: "+groupId);
        // Groups that no product unlocks are skipped, and the first available group ends the
        // search.
        string unlockProductId = FindProductIdWithUnlockKey(groupId);
        if (unlockProductId != null)
        {
          bool available = false;
          if (ValidationRequired)
          {
            available = IsProductValidated(unlockProductId) || IsProductUnlocked(unlockProductId);
          }
          else
          {
            available = IsProductPurchased(unlockProductId) || IsProductUnlocked(unlockProductId);
          }
          
          if (available)
          {
            Debug.Log("IsGroupAvailable: Yes");
            return true;
          }
          else
          {
            Debug.Log("IsGroupAvailable: No");
          }
        }
      }
    }
    
    Debug.Log("IsGroupAvailable: Final No");
    return false;
  }

  /// <summary>
  /// Throws NullReferenceException for an id not in ProductList.
  /// </summary>
  public InAppProductType ProductType(string productId)
  {
    return GetProductInfo(productId).ProductType;
  }
  
  public virtual bool IsProductAvailable(string productId)
  {
    Debug.Log("Unity-IsProductAvailable");
    
    if (ValidationRequired)
    {
      // Checks short-circuit in order, so the group search runs only when the product's own status
      // does not match.
      return IsProductValidated(productId) || IsProductUnlocked(productId) || IsGroupAvailable(productId);
    }
    else
    {
      return IsProductPurchased(productId) || IsProductUnlocked(productId) || IsGroupAvailable(productId);
    }
  }

  public virtual bool IsProductDataAvailable(string productId)
  {
    return true;
  }

  public virtual void PurchaseProduct(string productId)
  {
  }
  
  public virtual void ValidateProduct(string productId)
  {
  }
  
  /// <summary>
  /// Writes the "U" marker only when the product is not already available, so a stored purchase
  /// status is not overwritten.
  /// </summary>
  public virtual void UnlockProduct(string productId)
  {
    if (!IsProductAvailable(productId))
    {
      SetKey(productId, "U");
    }
  }

  /// <summary>
  /// Removes the status key entirely, so all three status checks become false for the product
  /// itself.
  /// </summary>
  public virtual void LockProduct(string productId)
  {
    if (HasKey(productId))
    {
      DeleteKey(productId);
    }
  }

  public virtual void RestoreProduct(string productId)
  {
  }
  
  public virtual void RestoreAllProducts()
  {
  }
  
  public virtual void ValidateAllProducts()
  {
  }
  
  /// <summary>
  /// A null id gives null; otherwise returns the first product with an equal id, or null.
  /// </summary>
  public InAppProduct GetProductInfo(string productId)
  {
    if (productId != null)
    {
      foreach (InAppProduct item in ProductList.productList)
      {
        if (productId == item.ProductId)
        {
          return item;
        }
      }
    }

    return null;
  }

  /// <summary>
  /// Same search as GetProductInfo without the null check on the id.
  /// </summary>
  public InAppProduct FindWithProductId(string productId)
  {
    foreach (InAppProduct item in ProductList.productList)
    {
      if (productId == item.ProductId)
      {
        return item;
      }
    }
    
    return null;
  }

  public virtual void LoadProductInfo(string productId)
  {
  }
  
  public virtual void OpenProductList()
  {
  }
  
  public virtual void OpenProductView(string productId)
  {
  }
  
  public double CalculateGroupPrice(string groupId)
  {
    return 0;
  }

  public virtual void SystemMessage(int messageId, string title, string message, string buttons)
  {
  }
}
