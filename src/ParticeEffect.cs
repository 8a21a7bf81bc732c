/*
 * Component whose Start and Update are empty, so it adds no behavior.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class ParticeEffect : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
