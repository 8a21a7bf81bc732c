/*
 * Store component that removes its own game object as soon as it wakes.
 */
using UnityEngine;

public class InAppAppleStore : InAppStore
{

  void Awake()
  {
    DestroyObject(gameObject);
    return;
  }
  
}
