using UnityEngine;

public class DigitalTextClock : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start but never written here.
    /// </summary>
    private TextMesh textMesh;
    public bool SystemTime;
    public bool Enabled;
    public double time;

    void Start()
    {
        textMesh = gameObject.GetComponent<TextMesh>();    
    }

    void Update()
    {
        // Time accumulates only when Enabled is true and SystemTime is false.
        if (!SystemTime && Enabled)
        {
            time += Time.deltaTime;
        }
    }
}
