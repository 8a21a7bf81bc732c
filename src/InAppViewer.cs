/*
 * Shows one product at a time from Items, cycling with NextItem and PrevItem and forwarding
 * purchase and detail requests for the current item to InAppManager. Each change redraws the
 * sprite and the name texts and raises the static ItemChanged event.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void InAppItemChanged(object sender, string itemId);

public class InAppViewer : MonoBehaviour
{
  /// <summary>
  /// Points at the viewer that woke most recently.
  /// </summary>
  public static InAppViewer Instance { get; private set; }

  public static event InAppItemChanged ItemChanged;
  
  public List<InAppItem> Items;

  public int Index = 0;
  public SpriteRenderer InAppSprite;
  public TextMesh InAppText;
  public TextMesh InAppTextShadow;

  void Awake()
  {
    Instance = this;
  }
  
  void Start()
  {
    UpdateSprite();
  }

  void OnDestroy()
  {
    // Clears all ItemChanged subscribers, since the static event would otherwise outlive this
    // viewer.
    ItemChanged = null;
  }
  
  public void UpdateSprite()
  {
    if (InAppSprite != null)
    {
      InAppSprite.sprite = Items[Index].Sprite;
    }

    if (InAppText != null)
    {
      // Needs a registered store and an id present in its product list; otherwise ProductInfo
      // returns null and reading Name throws.
      InAppText.text = InAppManager.ProductInfo(Items[Index].ItemId).Name;
    }

    if (InAppTextShadow != null)
    {
      InAppTextShadow.text = InAppManager.ProductInfo(Items[Index].ItemId).Name;
    }

    if (ItemChanged != null)
    {
      ItemChanged(this, Items[Index].ItemId);
    }
  }

  public void NextItem()
  {
    // Wraps forward: with three items, index 2 becomes 0; Items must not be empty.
    Index = (Index + 1) % Items.Count;
    UpdateSprite();
  }

  public void PrevItem()
  {
    Index--;
    if (Index < 0)
    {
      // Wraps backward from the first item to the last.
      Index = Items.Count-1;
    }
    
    UpdateSprite();
  }

  public void Purchase()
  {
    InAppManager.PurchaseProduct(Items[Index].ItemId);
  }

  public void ShowInfo()
  {
    InAppManager.OpenProductView(Items[Index].ItemId);
  }

  public string GetActiveItemId()
  {
    return Items[Index].ItemId;
  }
}
