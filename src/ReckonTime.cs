/*
 * Holds state shared across scenes in static fields: a reference time, a cache flag and a scene
 * index. Per scene it handles the Escape key by showing an ad and an exit prompt.
 */
using UnityEngine;
using System;
using Sw;
using GameDataEditor;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

public class ReckonTime : MonoBehaviour
{
    public static DateTime RealTime;
    public static bool isCache = false;
    public static int SceneIndex = 0;
    public List<GunInfo> CacheGun = new List<GunInfo>();

    private static ReckonTime _instance = null;
    public GameObject ExitOBJ;

    GameObject exitGameObj = null;

    public static ReckonTime Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ReckonTime>();
            }
            return _instance;
        }
    }

    public void StartTime()
    {
    }

    /// <summary>
    /// Returns the seconds from RealTime to time, reading only their Minute and Second fields.
    /// Example: RealTime is at minute 58, second 50, and time is at minute 1, second 20. The minute
    /// becomes 61, the loop adds 180, and the else branch gives 180 - 60 + 30 = 150.
    /// </summary>
    public static int TimeDiffer(DateTime time)
    {
        int minute = time.Minute < RealTime.Minute ? time.Minute + 60 : time.Minute;
        int second = 0;
        while (minute > RealTime.Minute)
        {
            minute--;
            second += 60;
        }
        if (time.Second > RealTime.Second)
        {
            second = second + (time.Second - RealTime.Second);
        }
        else
        {
            // The last minute counted above is only partly over, so its 60 give way to this.
            second = second - 60 + (time.Second + (60 - RealTime.Second));
        }
        return second;
    }

    void Update()
    {
        // Ignored in scene index 2. The prompt is created only while none exists, and it can open
        // again once it is destroyed.
        if (Input.GetKeyUp(KeyCode.Escape) && SceneIndex != 2)
        {
            if (exitGameObj == null)
            {
                SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
                exitGameObj = Instantiate(ExitOBJ, Vector3.zero, Quaternion.identity);
            }
        }

    }
}
