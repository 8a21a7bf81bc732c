/*
 * Asset listing all configured products, with id arrays split by the Store and Local flags and
 * linear lookups by product id or group unlock key.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppProductList : ScriptableObject
{
  public List<InAppProduct> productList;
  
  /// <summary>
  /// Rebuilt on every read; null or empty ids are skipped, and a product flagged both Store and
  /// Local appears here and in LocalIdentifiers.
  /// </summary>
  public string[] StoreIdentifiers
  {
    get
    {
      List<string> list = new List<string>();
      
      foreach (InAppProduct item in productList)
      {
        if ((item.ProductType & InAppProductType.Store) == InAppProductType.Store)
        {
          if (item.ProductId != null && item.ProductId != string.Empty)
          {
            list.Add(item.ProductId);
          }
        }
      }
      
      return list.ToArray();
    }
  }
  
  public string[] LocalIdentifiers
  {
    get
    {
      List<string> list = new List<string>();
      
      foreach (InAppProduct item in productList)
      {
        if ((item.ProductType & InAppProductType.Local) == InAppProductType.Local)
        {
          if (item.ProductId != null && item.ProductId != string.Empty)
          {
            list.Add(item.ProductId);
          }
        }
      }
      
      return list.ToArray();
    }
  }
  
  public InAppProduct FindWithProductId(string productId)
  {
    if (productId != null)
    {
      foreach (InAppProduct item in productList)
      {
        if (item.ProductId == productId)
        {
          return item;
        }
      }
    }
    
    return null;
  }

  /// <summary>
  /// Returns the first product whose GroupUnlockKey equals key, the product that InAppStore treats
  /// as unlocking that group; a null key or no match gives null.
  /// </summary>
  public InAppProduct FindWithUnlockKey(string key)
  {
    if (key != null)
    {
      foreach (InAppProduct item in productList)
      {
        if (item.GroupUnlockKey == key)
        {
          return item;
        }
      }
    }
    
    return null;
  }
}
