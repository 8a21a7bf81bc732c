/*
 * Shows a TimeSpan as flip-style sprite digits, each of which turns edge-on, swaps its sprite and
 * turns back when it changes. Awake collects the child digit objects and makes the first Update
 * snap to the starting Value. After that, each Update advances Value by the frame time when
 * enabled and recomputes target digits only between flips. It then runs one shared flip for every
 * digit whose shown value differs from its target. Digit slots start with the least significant at
 * index 0, and UpdateNextValue fills them in pairs by ClockType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public enum ClockRotation : int
{
    Horizontal,
    Vertical
}

public enum DigitalClockType : int
{
    SS,
    SS_QQ,
    HH_MM,
    HH_MM_SS,
    MM_SS,
    MM_SS_QQ,
}

/// <summary>
/// currValue is the digit currently committed on screen and nextValue is the digit the next flip
/// ends on; both index into the sprite list.
/// </summary>
public struct ClockNumberState
{
    public int currValue;
    public int nextValue;
}

public class DigitalClock : MonoBehaviour
{
    /// <summary>
    /// Digit sprites indexed by digit value, 0 to 9.
    /// </summary>
    public List<Sprite> numbers;
    private List<GameObject> goNumbers = new List<GameObject>();

    public DigitalClockType ClockType = DigitalClockType.HH_MM_SS;
    public float NumberDistance;
    public float DotDistance;
    public float XOffset;
    /// <summary>
    /// Flip rate in progress per second; with Speed 2 a full flip takes half a second.
    /// </summary>
    public float Speed = 1;
    public ClockRotation Rotation;
    public bool ClockEnabled = true;

    public TimeSpan Value;
    /// <summary>
    /// Compared with Value to decide whether UpdateNextValue recomputes digits; starts at minus one
    /// second.
    /// </summary>
    TimeSpan _value = TimeSpan.FromSeconds(-1);

    private ClockNumberState[] values;
    /// <summary>
    /// Flip phase from 0 to 1; 0 means idle, and target digits are recomputed only then.
    /// </summary>
    private float progress;

    /// <summary>
    /// Two digit slots per time field shown.
    /// </summary>
    public int NumberCount
    {
        get
        {
            switch (ClockType)
            {
                case DigitalClockType.SS: return 2;
                case DigitalClockType.SS_QQ: return 4;
                case DigitalClockType.HH_MM: return 4;
                case DigitalClockType.HH_MM_SS: return 6;
                case DigitalClockType.MM_SS: return 4;
                case DigitalClockType.MM_SS_QQ: return 6;
            }
            return 0;
        }
    }

    /// <summary>
    /// One separator fewer than the number of fields shown.
    /// </summary>
    public int DotCount
    {
        get
        {
            switch (ClockType)
            {
                case DigitalClockType.SS: return 0;
                case DigitalClockType.SS_QQ: return 1;
                case DigitalClockType.HH_MM: return 1;
                case DigitalClockType.HH_MM_SS: return 2;
                case DigitalClockType.MM_SS: return 1;
                case DigitalClockType.MM_SS_QQ: return 2;
            }
            return 0;
        }
    }

    public int ChildCount
    {
        get
        {
            return transform.childCount;
        }
    }

    void Awake()
    {
        for (int i = 0; i < NumberCount; i++)
        {
            string name = "Number" + (i + 1).ToString();
            var child = transform.FindChild(name);
            if (child != null && child.gameObject != null)
            {
                // Inserting at the front reverses the order, so goNumbers[0] is the
                // highest-numbered child and lines up with values[0], the least significant digit;
                // Number1 therefore shows the most significant digit.
                goNumbers.Insert(0, child.gameObject);
            }
        }

        values = new ClockNumberState[NumberCount];

        // Starting at 1 makes the first Update finish a flip at once: LoopValue(1) is 0, so every
        // digit commits its nextValue and shows it unrotated, then progress drops to 0.
        progress = 1;
        UpdateNextValue();
    }

    /// <summary>
    /// Like the other field setters, writes the units digit at index and the tens digit at index +
    /// 1, changing only nextValue.
    /// </summary>
    void SetMilliseconds(int index)
    {
        // Dividing by 10 gives hundredths, 0 to 99; e.g. 437 ms gives 43, so values[index] gets 3
        // and values[index + 1] gets 4.
        var milliseconds = Value.Milliseconds / 10;
        values[index].nextValue = milliseconds % 10;
        values[index + 1].nextValue = milliseconds / 10;
    }

    void SetSeconds(int index)
    {
        var seconds = Value.Seconds;
        values[index].nextValue = seconds % 10;
        values[index + 1].nextValue = seconds / 10;
    }

    void SetMinutes(int index)
    {
        var minutes = Value.Minutes;
        values[index].nextValue = minutes % 10;
        values[index + 1].nextValue = minutes / 10;
    }

    void SetHours(int index)
    {
        // Hours is the hours component, 0 to 23, so whole days are not shown.
        var hours = Value.Hours;
        values[index].nextValue = hours % 10;
        values[index + 1].nextValue = hours / 10;
    }

    void UpdateNextValue()
    {
        // Digits are recomputed only when Value differs from _value.
        if (Value != _value)
        {
            switch (ClockType)
            {
                case DigitalClockType.SS:
                    {
                        SetSeconds(0);
                    }
                    break;

                case DigitalClockType.SS_QQ:
                    {
                        SetMilliseconds(0);
                        SetSeconds(2);
                    }
                    break;

                case DigitalClockType.HH_MM:
                    {
                        SetMinutes(0);
                        SetHours(2);
                    }
                    break;

                // For 13:05:42 this fills nextValue as 2, 4, 5, 0, 3, 1 from index 0 up.
                case DigitalClockType.HH_MM_SS:
                    {
                        SetSeconds(0);
                        SetMinutes(2);
                        SetHours(4);
                    }
                    break;

                case DigitalClockType.MM_SS:
                    {
                        SetSeconds(0);
                        SetMinutes(2);
                    }
                    break;

                case DigitalClockType.MM_SS_QQ:
                    {
                        SetMilliseconds(0);
                        SetSeconds(2);
                        SetMinutes(4);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Triangle wave mapping progress 0..1 to 0..1..0, e.g. 0.25 and 0.75 both give 0.5 and 0.5
    /// gives 1; it scales the 90 degree turn so a digit is edge-on at mid-flip.
    /// </summary>
    float LoopValue(float value)
    {
        return value <= 0.5f ? value * 2 : (1f - value) * 2;
    }

    bool NeedToChange()
    {
        for (int i = 0; i < NumberCount; i++)
        {
            if (values[i].currValue != values[i].nextValue)
                return true;
        }

        return false;
    }

    void Update()
    {
        if (ClockEnabled)
        {
            // Value keeps advancing during a flip, but new digits are taken only in the next idle
            // frame.
            Value += TimeSpan.FromSeconds(Time.deltaTime);
        }

        if (progress == 0)
        {
            UpdateNextValue();
        }

        // A flip runs while one is in progress, or when an idle frame finds a changed digit; all
        // digits share one progress value, and unchanged digits stay flat.
        if (progress > 0 || NeedToChange())
        {
            // The sound plays once, on the first frame of a flip.
            if (progress == 0 && audio != null) audio.Play();

            // Clamped so the final frame lands exactly on 1 whatever the frame time.
            progress = Mathf.Clamp(progress + Time.deltaTime * Speed, 0, 1);
            float value = LoopValue(progress);

            for (int i = 0; i < NumberCount; i++)
            {
                // On the final frame targets are committed before drawing, so the digit is drawn
                // flat on its new sprite.
                if (progress >= 1) values[i].currValue = values[i].nextValue;

                // The sprite switches at the halfway point, where the digit is edge-on.
                int index = (progress < 0.5f ? values[i].currValue : values[i].nextValue);
                GameObject go = goNumbers[i];

                if (values[i].currValue != values[i].nextValue)
                {
                    // Horizontal flips turn about y and vertical flips about x, reaching 90
                    // degrees at mid-flip.
                    if (Rotation == ClockRotation.Horizontal)
                    {
                        go.transform.localEulerAngles = new Vector3(0, 90 * value, 0);
                    }
                    else
                    {
                        go.transform.localEulerAngles = new Vector3(90 * value, 0, 0);
                    }
                }
                else
                {
                    go.transform.localEulerAngles = new Vector3(0, 0, 0);
                }

                SpriteRenderer obj = go.renderer as SpriteRenderer;
                if (obj.sprite != numbers[index])
                {
                    obj.sprite = numbers[index];
                }
            }

            if (progress >= 1)
            {
                // Back to idle, so the next Update can recompute digits.
                progress = 0;
            }
        }
    }
}
