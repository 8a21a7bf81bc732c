/*
 * Pairs a product id with the sprite that InAppViewer shows for it.
 */
using UnityEngine;

[System.Serializable]
public class InAppItem
{
  public string ItemId;
  public Sprite Sprite;
}
