/*
 * Defines the product kinds and the serializable description of one purchasable product as
 * configured in a product list asset.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flags, so one product can be Store and Local at once (value 3).
/// </summary>
[System.Flags]
public enum InAppProductType
{
  Store = 1,
  Local = 2
}

public enum InAppPurchaseType
{
}

[System.Serializable]
public class InAppProduct
{
  private static int counter = 0;

  public InAppProductType ProductType;
  public InAppPurchaseType PurchaseType;
  public List<string> GroupIds;
  public string GroupUnlockKey;
  public string Name;
  public string ProductId;
  public string Title;
  public string Description;
  public string LocalizedPrice;
  public bool InitiallyUnlocked = false;
  public string Receipt;
  public bool HostedDataInUse = false;
  public string HostedDataURL;
  public string HostedDataName;
  public int VirtualPrice;
  public int VirtualCurrency;

  public InAppProduct()
  {
    // The default id is "item.name" followed by the shared counter value.
    ProductId = "item.name" + counter;
  }
}
