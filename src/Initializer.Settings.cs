using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using NatCamU;
using NatCamU.Core;
using ScaleMode = NatCamU.Core.ScaleMode;

/// <summary>
/// These statics survive scene loads but not an app restart. Unlocks are brought back from
/// PlayerPrefs by LoadUnlock when the app starts, and objects 2 and 5 again by ADS.ItCheckRes.
/// </summary>
public partial class Initializer : MonoBehaviour {

    #region Переменные
    public static bool vibrationOn = true;

    public static Language language;

    public static ScaleMode scaleMode = ScaleMode.FillScreen;
    private Texture2D photo;

    public static bool flashlight_on = false;

    public static bool itAd = true;

    public string UnityAdsId = string.Empty;
    #endregion
}
