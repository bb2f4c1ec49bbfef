using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public static class ZJHelper
{
    /// <summary>
    /// A random point on the horizontal plane through center, between minR and maxR from it.
    /// </summary>
    public static Vector3 GetYFlatRandomVector3(Vector3 center, float maxR, float minR)
    {
        float angle = Random.Range(0f, Mathf.PI * 2f);
        float r = Random.Range(minR, maxR);
        return center + new Vector3(Mathf.Cos(angle) * r, 0f, Mathf.Sin(angle) * r);
    }

    /// <summary>
    /// True when no time is stored under key, or at least seconds of wall-clock time have passed
    /// since SetNowTime(key).
    /// </summary>
    public static bool GetTimeIsOut(string key, float seconds)
    {
        string saved = PlayerPrefs.GetString("ZJHelper_" + key, "");
        if (saved == "")
        {
            return true;
        }
        return (DateTime.UtcNow - new DateTime(long.Parse(saved), DateTimeKind.Utc)).TotalSeconds >= seconds;
    }

    public static void SetNowTime(string key)
    {
        PlayerPrefs.SetString("ZJHelper_" + key, DateTime.UtcNow.Ticks.ToString());
    }

    /// <summary>
    /// The numbers 0 to count - 1 in random order.
    /// </summary>
    public static List<int> GetShuffleInts(int count)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < count; i++)
        {
            list.Add(i);
        }
        for (int i = count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            int t = list[i];
            list[i] = list[j];
            list[j] = t;
        }
        return list;
    }
}
