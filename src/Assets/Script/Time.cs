/*
 * Offsets Unity's game time so this clock reads zero when first used.
 */
using UnityEngine;

public static class MyTime
{
    static float timeOffset;

    static MyTime()
    {
        timeOffset = -UnityEngine.Time.time; // Pour que Time commence à 0
    }

    public static float Time()
    {
        return UnityEngine.Time.time + timeOffset;
    }

    /// <summary>
    /// Time() then returns newTime at this moment.
    /// </summary>
    public static void SetTime(int newTime)
    {
        timeOffset = newTime - UnityEngine.Time.time;
    }



}
