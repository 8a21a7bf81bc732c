/*
 * Scrolls this renderer's texture horizontally by Speed units per second of game time.
 */
using UnityEngine;

public class BackgroundLayer : MonoBehaviour
{
  public float Speed;
  
  void Update()
  {
    renderer.material.mainTextureOffset = new Vector2(Time.time * Speed, 0f);
  }
}
