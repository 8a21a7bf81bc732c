/*
 * Writes the local time of day, or its own counter, to the attached TextMesh each frame; the
 * counter advances only when SystemTime is off and Enabled is on.
 */
using UnityEngine;

public class DigitalTextClock : MonoBehaviour
{
    /// <summary>
    /// Shows the time as hh:mm:ss.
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
        if (!SystemTime && Enabled)
        {
            time += Time.deltaTime;
        }

        double seconds = SystemTime ? System.DateTime.Now.TimeOfDay.TotalSeconds : time;
        // The hh specifier shows only the hours component, so whole days drop out, e.g. 90061
        // seconds shows 01:01:01.
        textMesh.text = System.TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
    }
}
