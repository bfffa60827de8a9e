/*
 * Keeps one persistent ad manager across scenes and shows i-mobile ads. The first instance to wake
 * registers and starts the interstitial and wall ad spots with the inspector IDs, then registers
 * its GameObject name as the plugin's observer. Later copies destroy themselves. Interstitials
 * appear by a chance set in I_MOBILE_PERCENTAGE, while wall ads show on every call.
 */
using System;
using UnityEngine;

public class imobileManager : MonoBehaviour
{
    // i-mobile
    public string I_MOBILE_PUBLISHER_ID;
    public string I_MOBILE_MEDIA_ID;
    public string I_MOBILE_SPOT_IN_ID;
    public string I_MOBILE_SPOT_WALL_ID;

    public int I_MOBILE_PERCENTAGE;

    /// <summary>
    /// Instance stays null until an imobileManager has run Awake, so callers that read it earlier
    /// get null.
    /// </summary>
    private static imobileManager instance = null;

    public static imobileManager Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        if (null == instance)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            // i-mobile Sdk Ads Unity Plugin 初期設定
            IMobileSdkAdsUnityPlugin.register(
                I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID);
            IMobileSdkAdsUnityPlugin.register(
                I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_WALL_ID);
            IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_WALL_ID);
            // i-mobile Sdk Ads Unity Plugin を設定するオブジェクト名
            IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);
        }
        else if (instance != this)
        {
            // Duplicates, such as those from reloading the scene that holds this object, remove
            // themselves, so the plugin is set up only once.
            Destroy(gameObject);
        }
    }

    public void iMobileSetPercentage(int _percentage)
    {
        I_MOBILE_PERCENTAGE = _percentage;
    }

    // スポットインタースティシャル広告の表示
    public void ShowiMobileSpotIn()
    {
        // Random.Range(0, 100) returns 0 to 99, so a value of 30 shows the ad 30% of the time, 0
        // never and 100 always.
        if (UnityEngine.Random.Range(0, 100) < I_MOBILE_PERCENTAGE)
        {
            IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_IN_ID);
        }
    }

    // ウォール広告の表示
    public void ShowiMobileSpotWall()
    {
        IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_WALL_ID);
    }
}
