/*
 * Restores the saved unlock flags of items 2 and 5 into Initializer's statics, stores first-run
 * defaults in PlayerPrefs, starts Unity Ads and loads scenes by name. Start runs the guarded ads
 * initialization, then ItCheckRes, then sets countADS. Select_button_1 reaches this component on
 * the object named Reclama for scene changes and adds to countADS.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
using GoogleMobileAds.Common;
using UnityEngine.Advertisements;

public class ADS : MonoBehaviour
{
    public int inter_appearance = 4; //1 - 100 %; 2 - 50 %; 3 - 30 %; 4 - 25 %
    public string shock_scene, select_scene, game_scene, next_scene;
    /// <summary>
    /// Static, so it outlives scene loads, yet each Start resets it to the number of ADS components
    /// found in the newly loaded scene.
    /// </summary>
    public static int countADS;
    public string Siteads = "https://sayat.me/sample_user";
    public bool test_reklam;
    public string reklam_ID;
    public string UnityAdsId = string.Empty;


    void Start()
    {
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(UnityAdsId, false);
        }
        ItCheckRes();
        countADS = FindObjectsOfType<ADS>().Length;
    }
    public void Open()
    {
        Application.OpenURL(Siteads);
    }

    public void ItCheckRes()
    {
        // Empty means the key was never saved, so the current static is written as "True" or
        // "False" via bool.ToString. Otherwise the saved text is read back, and anything but
        // exactly "True" gives false.
        if (PlayerPrefs.GetString("unlock_object_2") == "")
        {
            PlayerPrefs.SetString("unlock_object_2", Initializer.unlock_object_2.ToString());
        }
        else
        {
            Initializer.unlock_object_2 = PlayerPrefs.GetString("unlock_object_2") == "True";
        }

        if (PlayerPrefs.GetString("unlock_object_5") == "")
        {
            PlayerPrefs.SetString("unlock_object_5", Initializer.unlock_object_5.ToString());
        }
        else
        {
            Initializer.unlock_object_5 = PlayerPrefs.GetString("unlock_object_5") == "True";
        }

        // GetInt yields 0 for a missing key, so the first run only stores 1. Later runs adjust the
        // icon, and only in a scene that holds one of the named canvases, which then also needs an
        // object named vibration or sound.
        if (PlayerPrefs.GetInt("VibrationState", 0) == 0)
            PlayerPrefs.SetInt("VibrationState", 1);
        else
        {
            if (GameObject.Find("LogoScreen1Canvas"))
                if (PlayerPrefs.GetInt("VibrationState", 1) == 1)
                    GameObject.Find("vibration").GetComponent<Image>().enabled = true;

            if (GameObject.Find("StartScreenCanvas"))
                if (PlayerPrefs.GetInt("VibrationState", 1) == 1)
                    GameObject.Find("vibration").GetComponent<Image>().enabled = true;
        }

        if (PlayerPrefs.GetInt("SoundState", 0) == 0)
            PlayerPrefs.SetInt("SoundState", 1);
        else
        {
            if (GameObject.Find("LogoScreen1Canvas"))
                if (PlayerPrefs.GetInt("SoundState", 1) == 1)
                    GameObject.Find("sound").GetComponent<Image>().enabled = false;

            if (GameObject.Find("StartScreenCanvas"))
                if (PlayerPrefs.GetInt("SoundState", 1) == 1)
                    GameObject.Find("sound").GetComponent<Image>().enabled = false;
        }
    }

    public void Show(string name)
    {
        SceneManager.LoadScene(name);
    }
    public void ShowBack(string name)
    {
        SceneManager.LoadScene(name);
    }
}
