/*
 * Adds animated effects to a Button made of a text, a background and a shadow part, each of which
 * may be missing. Start records each part's object, local scale and local position as a baseline
 * and shows the text for the current Value. UpdateEffect calls the one method chosen by
 * ButtonEffect. That method folds the inherited Progress through Mathf.PingPong into 0 to 1 and
 * lerps from the baseline, or from zero rotation. AnimationGoBack steps Value through Values and
 * shows that text, while Alpha applies one alpha to all three parts.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Selects which method UpdateEffect runs.
/// </summary>
public enum TouchButtonEffect
{
    ColorChange,
    Move,
    RotateHorizontal,
    RotateVertical,
    Scale,
    RotateTextHorizontal,
    RotateTextVertical,
    Rotate
}

public class TouchButton : Button
{
    public TouchButtonEffect ButtonEffect;

    /// <summary>
    /// Used only when exactly two colors are given, as the two ends of the lerp.
    /// </summary>
    public Color[] BackgroundColors;
    public Color[] TextColors;

    /// <summary>
    /// Offsets added to each part's recorded local position at the PingPong peak.
    /// </summary>
    public Vector3 MoveShadow;
    public Vector3 MoveBackground;
    public Vector3 MoveText;

    /// <summary>
    /// Offsets added to each part's recorded local scale at the peak.
    /// </summary>
    public Vector3 ScaleShadow;
    public Vector3 ScaleBackground;
    public Vector3 ScaleText;

    /// <summary>
    /// Peak z rotation in degrees for the Rotate effect.
    /// </summary>
    public float RotateShadow;
    public float RotateBackground;
    public float RotateText;

    /// <summary>
    /// Null when the matching renderer is missing; every effect skips null parts.
    /// </summary>
    GameObject goText;
    GameObject goBack;
    GameObject goShad;

    /// <summary>
    /// Baselines read once in Start, so effects always return to the scale and position the parts
    /// had then.
    /// </summary>
    Vector3 goTextScale;
    Vector3 goBackScale;
    Vector3 goShadScale;

    Vector3 goTextPos;
    Vector3 goBackPos;
    Vector3 goShadPos;

    Color originalBackColor;
    Color originalShadColor;
    Color originalTextColor;

    private float alpha = 1.0f;
    /// <summary>
    /// Keeps each part's RGB and replaces only its alpha, skipping null parts.
    /// </summary>
    public override float Alpha
    {
        get
        {
            return alpha;
        }
        set
        {
            alpha = value;
            if (textMesh != null)
                textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, alpha);
            if (background != null)
                background.color = new Color(background.color.r, background.color.g, background.color.b, alpha);
            if (shadow != null)
                shadow.color = new Color(shadow.color.r, shadow.color.g, shadow.color.b, alpha);
        }
    }

    void Start()
    {
        if (textMesh != null)
        {
            goText = textMesh.gameObject;
            goTextScale = goText.transform.localScale;
            goTextPos = goText.transform.localPosition;
            originalTextColor = textMesh.color;
        }

        if (background != null)
        {
            goBack = background.gameObject;
            goBackScale = goBack.transform.localScale;
            goBackPos = goBack.transform.localPosition;
            originalBackColor = background.color;
        }

        if (shadow != null)
        {
            goShad = shadow.gameObject;
            goShadScale = goShad.transform.localScale;
            goShadPos = goShad.transform.localPosition;
            originalShadColor = shadow.color;
        }

        if (Values != null)
        {
            // Shows the entry for the current Value when it is in range; otherwise the text stays
            // as authored.
            if (Value < Values.Length)
            {
                textMesh.text = Values[Value];
            }
        }
    }

    void UpdateEffectColor()
    {
        // PingPong folds Progress into 0..1..0, e.g. 0.3 gives 0.3, 1.3 gives 0.7 and 2 gives 0.
        var value = Mathf.PingPong(Progress, 1);

        if (background != null && BackgroundColors != null)
        {
            if (BackgroundColors.Length == 2)
            {
                background.color = Color.Lerp(BackgroundColors[0], BackgroundColors[1], value);
            }
        }

        if (textMesh != null && TextColors != null)
        {
            if (TextColors.Length == 2)
            {
                textMesh.color = Color.Lerp(TextColors[0], TextColors[1], value);
            }
        }
    }

    void UpdateEffectScale()
    {
        var value = Mathf.PingPong(Progress, 1);

        if (goText != null)
        {
            // e.g. base scale 1,1,1 and ScaleText 0.2,0.2,0 give 1.1,1.1,1 at value 0.5.
            goText.transform.localScale = Vector3.Lerp(goTextScale, goTextScale + ScaleText, value);
        }

        if (goBack != null)
        {
            goBack.transform.localScale = Vector3.Lerp(goBackScale, goBackScale + ScaleBackground, value);
        }

        if (goShad != null)
        {
            goShad.transform.localScale = Vector3.Lerp(goShadScale, goShadScale + ScaleShadow, value);
        }
    }

    void UpdateEffectMove()
    {
        var value = Mathf.PingPong(Progress, 1);

        if (goText != null)
        {
            goText.transform.localPosition = Vector3.Lerp(goTextPos, goTextPos + MoveText, value);
        }

        if (goBack != null)
        {
            goBack.transform.localPosition = Vector3.Lerp(goBackPos, goBackPos + MoveBackground, value);
        }

        if (goShad != null)
        {
            goShad.transform.localPosition = Vector3.Lerp(goShadPos, goShadPos + MoveShadow, value);
        }
    }

    /// <summary>
    /// Rotation is set outright starting from zero, so any rotation the parts had at Start is
    /// replaced.
    /// </summary>
    void UpdateEffectRotate()
    {
        var value = Mathf.PingPong(Progress, 1);

        if (goText != null)
        {
            goText.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Lerp(0, RotateText, value)));
        }

        if (goBack != null)
        {
            goBack.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Lerp(0, RotateBackground, value)));
        }

        if (goShad != null)
        {
            goShad.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Lerp(0, RotateShadow, value)));
        }
    }

    void UpdateEffectRotateVertical()
    {
        var value = Mathf.PingPong(Progress, 1);

        // 90 degrees when Values has at least two entries and 180 otherwise; at PingPong value 0.5
        // that is 45 or 90 degrees about x.
        var angle = (Values != null && Values.Length >= 2) ? 90 : 180;

        if (goText != null)
        {
            goText.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(0, angle, value), 0, 0));
        }

        if (goBack != null)
        {
            goBack.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(0, angle, value), 0, 0));
        }

        if (goShad != null)
        {
            goShad.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(0, angle, value), 0, 0));
        }
    }

    void UpdateEffectRotateHorizontal()
    {
        var value = Mathf.PingPong(Progress, 1);

        // Same angle rule as the vertical effect, turning about y.
        var angle = (Values != null && Values.Length >= 2) ? 90 : 180;

        if (goText != null)
        {
            goText.transform.localRotation = Quaternion.Euler(new Vector3(0, Mathf.Lerp(0, angle, value), 0));
        }

        if (goBack != null)
        {
            goBack.transform.localRotation = Quaternion.Euler(new Vector3(0, Mathf.Lerp(0, angle, value), 0));
        }

        if (goShad != null)
        {
            goShad.transform.localRotation = Quaternion.Euler(new Vector3(0, Mathf.Lerp(0, angle, value), 0));
        }
    }

    /// <summary>
    /// Turns only the text, up to 90 degrees about x.
    /// </summary>
    void UpdateEffectRotateTextVertical()
    {
        var value = Mathf.PingPong(Progress, 1);

        if (goText != null)
        {
            goText.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(0, 90, value), 0, 0));
        }
    }

    /// <summary>
    /// Turns only the text, up to 90 degrees about y.
    /// </summary>
    void UpdateEffectRotateTextHorizontal()
    {
        var value = Mathf.PingPong(Progress, 1);

        if (goText != null)
        {
            goText.transform.localRotation = Quaternion.Euler(new Vector3(0, Mathf.Lerp(0, 90, value), 0));
        }
    }

    protected override void AnimationGoBack()
    {
        if (Values != null)
        {
            if (Values.Length > 0)
            {
                // Wraps to the first entry, e.g. with three Values, Value 2 becomes 0.
                Value = (Value + 1) % Values.Length;
                textMesh.text = Values[Value];
            }
        }
    }

    public override void UpdateEffect()
    {
        // Runs one effect per call; a value not listed here does nothing.
        switch (ButtonEffect)
        {
            case TouchButtonEffect.ColorChange: UpdateEffectColor(); break;
            case TouchButtonEffect.Move: UpdateEffectMove(); break;
            case TouchButtonEffect.RotateHorizontal: UpdateEffectRotateHorizontal(); break;
            case TouchButtonEffect.RotateVertical: UpdateEffectRotateVertical(); break;
            case TouchButtonEffect.Scale: UpdateEffectScale(); break;
            case TouchButtonEffect.RotateTextHorizontal: UpdateEffectRotateTextHorizontal(); break;
            case TouchButtonEffect.RotateTextVertical: UpdateEffectRotateTextVertical(); break;
            case TouchButtonEffect.Rotate: UpdateEffectRotate(); break;
        }
    }
}
