/*
 * Base handler that owns a set of buttons, wires each one to itself on Start, and receives their
 * press, release and select calls through virtual hooks for subclasses. Press and release can play
 * the attached AudioSource. The Escape key is forwarded as a press followed by a select with
 * target "escape".
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonListener : MonoBehaviour
{
  public List<Button> buttonList;
  
  public bool PressedSound = false;
  public bool ReleaseSound = false;

  public float Alpha
  {
    set
    {
      // Writing Alpha pushes the same value to every listed button; there is no getter.
      foreach (Button button in buttonList)
      {
        button.Alpha = value;
      }
    }
  }
  
  public virtual void ButtonSelected(string target, int value)
  {
  }

  public virtual void ButtonInitialize(Button button)
  {
  }
  
  public virtual void ButtonPressed(string target, int value)
  {
    if (audio != null && PressedSound)
    {
      audio.Play();
    }
  }

  public virtual void ButtonReleased(string target, int value)
  {
    if (audio != null && ReleaseSound)
    {
      audio.Play();
    }
  }
  
  void Start()
  {
    foreach (Button button in buttonList)
    {
      button.Setup(this);
    }
  }
  
  /// <summary>
  /// Linear search returning the first button whose Target matches, or null.
  /// </summary>
  public Button FindWithTarget(string target)
  {
    foreach (Button button in buttonList)
    {
      if (button.Target == target)
      {
        return button;
      }
    }
    return null;
  }
  
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      ButtonPressed("escape", 0);
      ButtonSelected("escape", 0);
    }
  }
}
