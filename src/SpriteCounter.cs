/*
 * Shows an integer as flip-style sprite digits and adds digit objects as the value grows. Awake
 * collects the children Number1 to NumberCount and makes the first Update snap to the starting
 * Value. Between flips, UpdateNextValue clones Number1 until the value fits or MaxNumberCount is
 * reached, lays the children out again and splits Value into per-digit targets. Update then runs
 * one shared flip for every digit that changed.
 */
using System.Collections.Generic;
using UnityEngine;

public enum ScoreCounterRotation : int
{
    Horizontal,
    Vertical
}

public enum ScoreCounterAligment : int
{
    Left,
    Center,
    Right
}

public struct ScoreCounterState
{
    public int currValue;
    public int nextValue;
}

public class SpriteCounter : MonoBehaviour
{
    public List<Sprite> numbers;
    private List<GameObject> goNumbers = new List<GameObject>();

    /// <summary>
    /// Current digit count, which grows in AddNumber.
    /// </summary>
    public int NumberCount;
    public int MaxNumberCount;
    public float NumberDistance;
    public float XOffset;
    public float Speed = 1;
    public ScoreCounterRotation Rotation;
    public ScoreCounterAligment Aligment;
    public int Value;

    /// <summary>
    /// Last Value split into digits; -1 forces the first split.
    /// </summary>
    int _value = -1;

    private ScoreCounterState[] values;
    private float progress;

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
                // Added in order, so goNumbers[0] is Number1 and shows the most significant digit.
                goNumbers.Add(child.gameObject);
            }
        }

        // Twelve slots, which bounds NumberCount and MaxNumberCount.
        values = new ScoreCounterState[12];

        // Starting at 1 finishes a flip on the first Update, committing the initial digits and
        // showing them unrotated.
        progress = 1;
        UpdateNextValue();
    }

    /// <summary>
    /// Clones Number1 as the next digit. The local scale, position and rotation are copied because
    /// assigning a parent keeps the world transform. All children are then laid out again.
    /// </summary>
    void AddNumber()
    {
        Transform number1 = transform.FindChild("Number1");
        GameObject number = Instantiate(number1.gameObject) as GameObject;
        if (number != null)
        {
            NumberCount++;
            number.name = "Number" + NumberCount.ToString();
            goNumbers.Add(number);
            number.transform.parent = transform;
            number.transform.localScale = number1.localScale;
            number.transform.localPosition = number1.localPosition;
            number.transform.localRotation = number1.localRotation;
            UpdateNumbersPosition();
        }
    }

    void UpdateNumbersPosition()
    {
        // Only the x scale of the counter is applied, to both spacing and offset.
        float scale = transform.localScale.x;
        for (int i = 0; i < ChildCount; i++)
        {
            var q = transform.GetChild(i);
            // Every child is placed, not only the digits; e.g. NumberDistance 1, XOffset 0 and
            // scale 1 put three children at x 0, 1 and 2 from the counter.
            var pos = transform.position + new Vector3(i * NumberDistance * scale + XOffset * scale, 0, 0);
            q.position = pos;
        }

        if (ChildCount > 0)
        {
            Transform first = transform.GetChild(0);
            Transform lastChild = transform.GetChild(ChildCount - 1);
            Vector3 c = (first.position + lastChild.position) * 0.5f;
            // d is half the span from the first child to the last; for x 0, 1, 2 it is 1, so
            // Center gives -1, 0, 1 and Right gives -2, -1, 0, while Left keeps the row as placed.
            Vector3 d = c - first.position;
            for (int i = 0; i < ChildCount; i++)
            {
                var q = transform.GetChild(i);
                if (Aligment == ScoreCounterAligment.Center)
                {
                    q.position = q.position - d;
                }

                if (Aligment == ScoreCounterAligment.Right)
                {
                    q.position = q.position - d * 2;
                }
            }
        }
    }

    /// <summary>
    /// Returns 10 to the power NumberCount, the smallest value that needs one more digit, e.g. 1000
    /// for three digits; NumberCount 0 or 1 both give 10.
    /// </summary>
    int GetMaxValue()
    {
        int max = 10;
        for (int i = 1; i < NumberCount; i++)
        {
            max *= 10;
        }
        return max;
    }

    void UpdateNextValue()
    {
        if (Value != _value)
        {
            if (NumberCount < MaxNumberCount)
            {
                // Grows one digit at a time; e.g. Value 12345 with three digits and a limit of 5
                // adds two.
                while (Value >= GetMaxValue() && NumberCount < MaxNumberCount)
                {
                    AddNumber();
                }
            }

            _value = Value;

            int v = Value;
            // Writes digits from the units at index NumberCount - 1 down to index 0, so 47 on
            // three digits gives 0, 4, 7; higher digits are dropped, so 1234 on three digits shows
            // 234.
            for (int i = NumberCount - 1; i >= 0; i--)
            {
                values[i].nextValue = v % 10;
                v = v / 10;
            }
        }
    }

    /// <summary>
    /// Triangle wave, 0 at both ends of the flip and 1 at progress 0.5.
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
        // Targets are recomputed only when idle, so a Value set during a flip starts a new flip
        // after the current one ends.
        if (progress == 0)
        {
            UpdateNextValue();
        }

        if (progress > 0 || NeedToChange())
        {
            // The sound starts with each flip.
            if (progress == 0 && audio != null) audio.Play();

            progress = Mathf.Clamp(progress + Time.deltaTime * Speed, 0, 1);
            float value = LoopValue(progress);

            for (int i = 0; i < NumberCount; i++)
            {
                // On the final frame targets are committed before drawing, so each digit ends flat
                // on its new sprite.
                if (progress >= 1) values[i].currValue = values[i].nextValue;

                // Sprites swap halfway, when the digit is edge-on.
                int index = (progress < 0.5f ? values[i].currValue : values[i].nextValue);
                GameObject go = goNumbers[i];

                if (values[i].currValue != values[i].nextValue)
                {
                    if (Rotation == ScoreCounterRotation.Horizontal)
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
                // Back to idle, so the next frame can pick up a new Value.
                progress = 0;
            }
        }
    }
}
