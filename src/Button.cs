/*
 * Turns mouse input into press, release and select notifications for one on-screen button, and
 * drives the press animation inherited from ButtonAnimation. Each frame Update advances the
 * animation and hit-tests the pointer against the 2D collider. It then switches the Up/Down state
 * and informs the listener stored by Setup. Selection is deferred: a release inside only marks the
 * button, and ButtonSelected is sent once the animation has returned to zero.
 */
using UnityEngine;

public class Button : ButtonAnimation
{
  /// <summary>
  /// Down from a press until the pointer is released or leaves the collider; each transition
  /// informs the listener when one is set.
  /// </summary>
  private ButtonState state = ButtonState.Up;
  
  /// <summary>
  /// Set when the pointer is released inside a pressed button, and cleared when ButtonSelected is
  /// sent, which waits for Progress to reach zero.
  /// </summary>
  private bool Launch = false;
  
  private ButtonListener Listener = null;
  
  public SpriteRenderer background;
  public TextMesh textMesh;
  public SpriteRenderer shadow;
  
  public ButtonState State
  {
    get
    {
      return state;
    }
  }
  
  public ButtonTrigger ActivateType;
  public ButtonType AnimationType;
  
  public string[] Values;
  public int Value;
  public string Target;
  
  public void Hide()
  {
    gameObject.SetActive(false);
  }
  
  public void Show()
  {
    gameObject.SetActive(true);
  }
  
  /// <summary>
  /// Called from ButtonListener.Start; listener must be non-null because ButtonInitialize is
  /// invoked on it without a check.
  /// </summary>
  public void Setup(ButtonListener listener)
  {
    Listener = listener;
    Listener.ButtonInitialize(this);
  }
  
  /// <summary>
  /// A button without a Collider2D never reports a point inside, so it ignores all input.
  /// </summary>
  public bool PointInside(Vector2 point)
  {
    if (gameObject.collider2D != null)
    {
      return gameObject.collider2D.OverlapPoint(point);
    }
    return false;
  }
  
  public virtual float Alpha { get; set; }

  /// <summary>
  /// Hook run at the end of every Update, after the state changes and listener calls for that
  /// frame.
  /// </summary>
  public virtual void UpdateEffect()
  {
  }
  
  void Update()
  {
    UpdateAnimation();
    
    bool MouseClicked = Input.GetMouseButton(0);
    // The mouse position is mapped through the main camera so it can be compared with the collider
    // in world space.
    Vector3 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    bool MouseInside = PointInside(MousePoint);
    
    // Once the press animation has fully played, releasing or moving out starts the way back; for
    // TwoState or OneDirection buttons the once flag snaps Progress straight to 0 instead of
    // animating.
    if (Progress == 1.0f)
    {
      if (!MouseInside || !MouseClicked)
      {
        PlayBack(AnimationType == ButtonType.TwoState || OneDirection);
      }
    }
    
    if (MouseInside)
    {
      if (MouseClicked)
      {
        switch (ActivateType)
        {
          // Only the frame the mouse button goes down counts, so dragging a held pointer onto the
          // button does not press it.
          case ButtonTrigger.TouchStartInside:
          if (Input.GetMouseButtonDown(0))
          {
            if (State == ButtonState.Up)
            {
              state = ButtonState.Down;
              
              if (Listener != null)
              {
                Listener.ButtonPressed(Target, Value);
              }
            }
            Play(AnimationType == ButtonType.TwoState);
          }
          break;
          
          // Any frame the pointer is held inside presses the button, so sliding a held touch onto
          // it activates it.
          case ButtonTrigger.TouchMovedInside:
          if (State == ButtonState.Up)
          {
            state = ButtonState.Down;
            
            if (Listener != null)
            {
              Listener.ButtonPressed(Target, Value);
            }
          }
          Play(AnimationType == ButtonType.TwoState);
          break;
        }
      }
      else
      {
        // GetMouseButton is already false on the release frame, so the release is caught here
        // through GetMouseButtonUp.
        if (Input.GetMouseButtonUp(0))
        {
          if (state == ButtonState.Down)
          {
            Launch = true;
            
            state = ButtonState.Up;
            
            if (Listener != null)
            {
              Listener.ButtonReleased(Target, Value);
            }
          }
        }
      }
    }
    else
    {
      // Leaving the collider while pressed releases the button without setting Launch, so no
      // selection follows.
      if (state == ButtonState.Down)
      {
        state = ButtonState.Up;
        
        if (Listener != null)
        {
          Listener.ButtonReleased(Target, Value);
        }
      }
    }
    
    if (Launch)
    {
      // Example: a TwoState button is played back with once set on the release frame, so Progress
      // is already 0 and ButtonSelected is sent in that same frame; other buttons wait for the
      // reverse animation to finish.
      if (Progress == 0.0f)
      {
        Debug.Log("Launch");
        
        Launch = false;
        
        if (Listener != null)
        {
          Listener.ButtonSelected(Target, Value);
        }
      }
    }
    
    UpdateEffect();
  }
}
