/*
 * Shows an integer on the attached TextMesh, formatted with ValueFormat whenever Value is set.
 */
using UnityEngine;

public class TextCounter : MonoBehaviour
{
    private TextMesh textMesh;
    public int InitialValue;
    private int _value;
    /// <summary>
    /// With 000, 7 shows as 007 and 1234 shows in full.
    /// </summary>
    public string ValueFormat = "000";

    public int Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
            // Before Start the TextMesh is not yet found, so a value set then is only stored, and
            // Start replaces it with InitialValue.
            if (textMesh != null)
            {
                textMesh.text = _value.ToString(ValueFormat);
            }
        }
    }

    void Start()
    {
        textMesh = gameObject.GetComponent<TextMesh>();
        Value = InitialValue;
    }
}
