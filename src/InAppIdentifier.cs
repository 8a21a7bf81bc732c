/*
 * Serializable pair that links a product id to its store-side id, with placeholder defaults; the
 * string constructor sets only the product id.
 */
using UnityEngine;

[System.Serializable]
public class InAppIdentifier
{
  public string ProductId = "item.empty";
  public string StoreId = "empty";
  
  public InAppIdentifier()
  {
  }

  public InAppIdentifier(string key)
  {
    ProductId = key;
    StoreId = "empty";
  }
}
