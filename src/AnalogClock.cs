/*
 * Turns three hand objects about their z axis to match a TimeSpan every frame. Update either
 * copies the local time of day or advances ClockTime by the frame time, and then SetHandRotations
 * converts hours, minutes and seconds into negative z angles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnalogClock : MonoBehaviour
{
    public float Radius;
    public List<GameObject> Numbers = new List<GameObject>();
    public GameObject HourHand;
    public GameObject MinuteHand;
    public GameObject SecondHand;
    public TimeSpan ClockTime;
    public GameObject ClockMark;
    public bool UseSystemTime;

    void Start()
    {
        
    }

    void SetHandRotations()
    {
        var step = 30f;
        var hours = ClockTime.Hours;
        // TimeSpan.Hours is the hours component, 0 to 23, so 13 to 23 fold to 1 to 11.
        if (hours > 12) hours -= 12;
        // The hour hand moves 30 degrees per hour and lerps toward the next hour by the minute
        // fraction, e.g. 3:30 gives -105 degrees.
        HourHand.transform.localEulerAngles = Vector3.Lerp(new Vector3(0, 0, -hours * step), new Vector3(0, 0, -(hours + 1) * step), ClockTime.Minutes / 60.0f);

        // Minutes and seconds both use 6 degrees per unit and move in whole steps, e.g. 45 seconds
        // gives -270 degrees.
        step = 6f;
        var minutes = ClockTime.Minutes;
        MinuteHand.transform.localEulerAngles = new Vector3(0, 0, -minutes * step);
        var seconds = ClockTime.Seconds;
        SecondHand.transform.localEulerAngles = new Vector3(0, 0, -seconds * step);
    }

    void SystemTime()
    {
        ClockTime = DateTime.Now.TimeOfDay;
    }

    void Update()
    {
        if (UseSystemTime) SystemTime();
        else ClockTime += TimeSpan.FromSeconds(Time.deltaTime);

        SetHandRotations();
    }
}
