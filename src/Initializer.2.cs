using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using NatCamU;
using NatCamU.Core;
using ScaleMode = NatCamU.Core.ScaleMode;

/// <summary>
/// These statics survive scene loads but not an app restart. Unlocks are brought back from
/// PlayerPrefs by ADS.ItCheckRes.
/// </summary>
public class Initializer : MonoBehaviour {

    #region Переменные
    public static bool unlock_object_2 = false;
    public static bool unlock_object_5 = false;
    public static bool choose_object_1 = false;
    public static bool choose_object_2 = false;
    public static bool choose_object_3 = false;
    public static bool choose_object_4 = false;
    public static bool choose_object_5 = false;

    public static bool vibrationOn = true;

    public static bool rate_on = true;

    public static Language language;

    public static ScaleMode scaleMode = ScaleMode.FillScreen;
    private Texture2D photo;

    public static bool flashlight_on = false;

    public static bool itAd = true;

    public string UnityAdsId = string.Empty;
    #endregion

    #region Старт приложения

    void Start ()
    {
        Application.targetFrameRate = 120;
        // Unity's download cache is emptied each time this component starts.
        Caching.ClearCache();


    }
    #endregion
}
