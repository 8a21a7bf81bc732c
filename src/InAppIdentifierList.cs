/*
 * Asset holding the product-id to store-id mapping, with linear lookups in both directions that
 * return the first match or null. UpdateList brings the entries in line with a given set of
 * product ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppIdentifierList : ScriptableObject
{
  public List<InAppIdentifier> IdentifierList = new List<InAppIdentifier>();

  public string FindStoreId(string key)
  {
    foreach (InAppIdentifier identifier in IdentifierList)
    {
      if (identifier.ProductId == key)
      {
        return identifier.StoreId;
      }
    }
    return null;
  }

  public string FindProductId(string key)
  {
    foreach (InAppIdentifier identifier in IdentifierList)
    {
      if (identifier.StoreId == key)
      {
        return identifier.ProductId;
      }
    }
    return null;
  }

  public InAppIdentifier FindWithProductId(string key)
  {
    foreach (InAppIdentifier identifier in IdentifierList)
    {
      if (identifier.ProductId == key)
      {
        return identifier;
      }
    }
    return null;
  }

  public static bool FindKey(string[] keys, string key)
  {
    foreach (string identifier in keys)
    {
      if (identifier == key)
      {
        return true;
      }
    }
    return false;
  }
  
  /// <summary>
  /// Adds placeholder entries for new ids and drops entries whose id is gone, keeping existing
  /// store ids. Example: entries a and b with input b and c end as b (unchanged) and c (store id
  /// "empty"). Duplicate input ids add one entry, because each add is checked against the list.
  /// </summary>
  public void UpdateList(string[] identifiers)
  {
    foreach (string key in identifiers)
    {
      if (FindWithProductId(key) == null)
      {
        IdentifierList.Add(new InAppIdentifier(key));
      }
    }
    
    // Removals are collected first, because removing from IdentifierList inside its foreach would
    // throw InvalidOperationException.
    List<InAppIdentifier> removeList = new List<InAppIdentifier>();
    
    foreach (InAppIdentifier item in IdentifierList)
    {
      if (!FindKey(identifiers, item.ProductId))
      {
        removeList.Add(item);
      }
    }
    
    foreach (InAppIdentifier item in removeList)
    {
      IdentifierList.Remove(item);
    }
  }
}
