/*
 * Event data pairing a product with the purchase outcome; product is null when the reported id was
 * not found.
 */
using System;

public enum InAppPurchaseState
{
  Purchased,
  Restored,
  Failed,
  Refunded
}

public class InAppPurchaseArgs : EventArgs
{
  public InAppPurchaseArgs(InAppProduct product, InAppPurchaseState purchaseState)
  {
    this.product = product;
    this.purchaseState = purchaseState;
  }
  
  public InAppProduct product { get; private set; }
  public InAppPurchaseState purchaseState { get; private set; }
}
