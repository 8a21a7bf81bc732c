/*
 * Slides its object between HidePosition and VisiblePosition with a lerp progress value. Update
 * moves progress toward 1 in Show or toward 0 in Hide, clamps it and then stops. Show and Hide
 * only switch state, so reversing mid-slide continues from the current position.
 */
using UnityEngine;

/// <summary>
/// Show is the default, so a menu slides in from HidePosition when its scene starts.
/// </summary>
public enum MenuMoverState
{
    Show,
    Hide,
    Stopped
}

public class MenuMover : MonoBehaviour    
{
    public Vector3 HidePosition;
    public Vector3 VisiblePosition;
    /// <summary>
    /// Progress per second; Speed 0.5 makes a full slide take two seconds.
    /// </summary>
    public float Speed;

    private float progress;
    private MenuMoverState state;

    void Start()
    {
        // progress starts at 0, which matches this position.
        transform.position = HidePosition;
    }

    void Update()
    {
        switch (state)
        {
            case MenuMoverState.Show:
                progress += Speed * Time.deltaTime;
                if (progress >= 1)
                {
                    progress = 1;
                    state = MenuMoverState.Stopped;
                }
                transform.position = Vector3.Lerp(HidePosition, VisiblePosition, progress);
                break;

            case MenuMoverState.Hide:
                progress -= Speed * Time.deltaTime;
                if (progress <= 0)
                {
                    progress = 0;
                    state = MenuMoverState.Stopped;
                }
                transform.position = Vector3.Lerp(HidePosition, VisiblePosition, progress);
                break;
        }
    }

    public void Hide()
    {
        state = MenuMoverState.Hide;
    }

    public void Show()
    {
        state = MenuMoverState.Show;
    }
}
