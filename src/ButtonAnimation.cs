/*
 * Keeps a normalized Progress between 0 and 1 that moves forward or backward at Speed per second,
 * for subclasses to map onto visuals. Play and PlayBack set the direction, and the subclass must
 * call UpdateAnimation each frame to advance it. The animation stops itself at either end, unless
 * Looped reflects it back from 1.
 */
using UnityEngine;

public class ButtonAnimation : MonoBehaviour
{
  /// <summary>
  /// Direction of travel: 1 forward, -1 backward, 0 when stopped.
  /// </summary>
  private float delta = 0.0f;
  private float progress = 0.0f;
  
  public float Progress
  {
    get
    {
      return progress;
    }
  }
  
  private ButtonAnimationState animState = ButtonAnimationState.Stopped;

  public ButtonAnimationState AnimState
  {
    get
    {
      return animState;
    }
  }
  
  protected bool Looped = false;
  public float Speed;

  public bool OneDirection = false;

  virtual protected void AnimationGoBack()
  {
  }

  /// <summary>
  /// Ignored while already Playing; with once, Progress jumps to 1 and the next UpdateAnimation
  /// stops it at the end.
  /// </summary>
  public void Play(bool once = false)
  {
    if (animState != ButtonAnimationState.Playing)
    {
      delta = 1;
      animState = ButtonAnimationState.Playing;
      if (once)
      {
        progress = 1.0f;
      }
    }
  }

  /// <summary>
  /// Same rule as Play for reverse travel; AnimationGoBack runs before the direction flips, and
  /// once jumps Progress to 0.
  /// </summary>
  public void PlayBack(bool once = false)
  {
    if (animState != ButtonAnimationState.Playing)
    {
      AnimationGoBack();
      delta = -1;
      animState = ButtonAnimationState.Playing;
      
      if (once)
      {
        progress = 0.0f;
      }
    }
  }

  public void Stop()
  {
    if (animState != ButtonAnimationState.Stopped)
    {
      delta = 0;
      animState = ButtonAnimationState.Stopped;
    }
  }

  protected void UpdateAnimation()
  {
    if (animState == ButtonAnimationState.Playing)
    {
      // Example: Speed 4 at 0.05 s per frame changes Progress by 0.2, so a full pass takes five
      // frames.
      progress += Speed * delta * Time.deltaTime;
      if (progress >= 1.0f)
      {
        if (Looped)
        {
          AnimationGoBack();
          // The overshoot is reflected: 1.1 becomes 0.9 and travel continues backward.
          progress = 2.0f - progress;
          delta = -1;
        }
        else
        {
          progress = 1.0f;
          delta = 0;
          animState = ButtonAnimationState.Stopped;
        }
      }
      // Reaching 0 stops the animation only when moving backward, so a forward pass starting at 0
      // is not stopped at once.
      if ((progress <= 0.0f) && (delta == -1))
      {
        progress = 0;
        delta = 0;
        animState = ButtonAnimationState.Stopped;
      }
    }
  }
}
