/*
 * Fades a SpriteRenderer's color from SourceColor to TargetColor after a delay, then either loads
 * the scene named by Target or destroys its own object.
 */
using System;
using UnityEngine;

public class FadeColor : MonoBehaviour
{
    public Color SourceColor = Color.white;
    public Color TargetColor = Color.white;
    public float Speed;
    public bool Destroyable;
    public string Target;
    public float Delay;

    private float Progress;

    public int sortingOrder
    {
        get
        {
            return renderer.sortingOrder;
        }
        set
        {
            renderer.sortingOrder = value;
        }
    }

    /// <summary>
    /// Start runs after FadeScene has set the fields on a fresh instance, so this starting color is
    /// the configured one.
    /// </summary>
    void Start()
    {
        (renderer as SpriteRenderer).color = SourceColor;
    }

    void Update()
    {
        // Delay counts down first; the fade begins on the frame after it reaches zero or below.
        if (Delay > 0)
        {
            Delay -= Time.deltaTime;
        }
        else
        {
            // Speed is progress per second; with negative Speed and Progress at its initial 0, the
            // fade finishes on its first active frame.
            Progress = Mathf.Clamp(Progress + Speed * Time.deltaTime, 0, 1);
            (renderer as SpriteRenderer).color = Color.Lerp(SourceColor, TargetColor, Progress);
            // The end is checked in the direction of Speed, so with Speed 0 the fade never
            // completes; a non-empty Target wins over Destroyable.
            if ((Speed > 0 && Progress >= 1) || (Speed < 0 && Progress <= 0))
            {
                if (Target != null && Target != String.Empty)
                {
                    Application.LoadLevel(Target);
                }
                else if (Destroyable)
                {
                    GameObject.Destroy(gameObject);
                }
            }
        }
    }
}
