/*
 * Drives a selection screen of five items. Tapping an item sets it in the shared
 * Initializer.choose_object flags, shrinks its button to 0.9 scale as a highlight, and shows Next,
 * which loads Game_Screen through the ADS component on the object named Reclama. Items 2 and 5
 * stay locked until a rewarded Unity Ads video ends: the ADV popup asks first, Yes shows the
 * video, and HandleShowResult unlocks the item in Initializer and PlayerPrefs. Update clears a
 * selection once the horizontal scrollbar leaves that item's band, and Escape closes the popup or
 * returns to Start_Screen.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using GoogleMobileAds.Api;
using System.Runtime;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
using ZXing.QrCode;
using NatCamU;
using NatCamU.Core;
using NatCamU.Extended;
using UnityEngine.Advertisements;

public interface INorvaRixAdsListener
{
    void onLoad();

    void onFail();

    void onClose();
}
/// <summary>
/// Declares the same three callbacks as INorvaRixAdsListener but is a separate type, so one class
/// may implement both.
/// </summary>
public interface INorvaRixAdsListenerIcon
{
    void onLoad();

    void onFail();

    void onClose();
}

/// <summary>
/// Declaration order sets EN = 0 and RU = 1; Localizator stores one text per value.
/// </summary>
public enum Language
{
    EN,
    RU
}
public class Select_button_1 : MonoBehaviour
{
    /// <summary>
    /// Popup offering a rewarded video for a locked item; whether it is active decides if Escape
    /// closes it or leaves the screen.
    /// </summary>
    public GameObject ADV;
    public GameObject bar;
    /// <summary>
    /// Taken in Start from the Reclama object, so every handler that plays it relies on Start
    /// having run first.
    /// </summary>
    private AudioSource click;
    /// <summary>
    /// Which locked item the popup is for, 2 or 5. Yes and HandleShowResult test only for 2, so any
    /// other value, including the initial 0, is handled as item 5.
    /// </summary>
    int numb_adv;
    /// <summary>
    /// Becomes true once the scrollbar first leaves 0, so the swipe hint is destroyed only once.
    /// </summary>
    public bool push = false;
    /// <summary>
    /// When false, item taps select nothing; object_2 and object_5 still play the click sound
    /// because it comes before the check.
    /// </summary>
    public bool access_push = true;
    public string UnityAdsId = string.Empty;
    /// <summary>
    /// Rating prompt prefab, placed under Canvas at most once per app run.
    /// </summary>
    public GameObject fon_rate;


    void LateUpdate()
    {
        // Escape, which Unity also reports for the Android back button, closes the popup when it
        // is open and otherwise leaves the screen through OnBack.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(ADV.activeSelf == true)
            {
                click.Play();
                ADV.SetActive(false);
            }
            else OnBack();
        }
    }
    public void object_1()
    {
        // Selection is exclusive: all five flags are rewritten, the chosen button is scaled to 0.9
        // and the others reset to 1, then Next is shown. Items 1, 3 and 4 have no lock.
        if (access_push)
        {
            FirebaseAnalytics.LogEvent("ВыборКонтента", "Шокер", "Элемент_1");
            // Adds one per accepted selection to the static counter that ADS.Start sets.
            ADS.countADS++;
            click.Play();
            Initializer.choose_object_1 = true;
            Initializer.choose_object_2 = false;
            Initializer.choose_object_3 = false;
            Initializer.choose_object_4 = false;
            Initializer.choose_object_5 = false;
            GameObject.Find("object_1").GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
            GameObject.Find("object_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("Next").GetComponent<Image>().enabled = true;
        }
    }
    public void object_2()
    {
        click.Play();
        if (access_push)
        {
            // When unlocked, the item is selected as in object_1. When locked, Next is hidden,
            // item 2 is remembered for the reward, and the popup opens instead of selecting.
            if (Initializer.unlock_object_2)
            {
                FirebaseAnalytics.LogEvent("ВыборКонтента", "Шокер", "Элемент_2");
                ADS.countADS++;
                Initializer.choose_object_1 = false;
                Initializer.choose_object_2 = true;
                Initializer.choose_object_3 = false;
                Initializer.choose_object_4 = false;
                GameObject.Find("object_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_2").GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
                GameObject.Find("object_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("Next").GetComponent<Image>().enabled = true;
            } else
            {
                GameObject.Find("Next").GetComponent<Image>().enabled = false;
                numb_adv = 2;
                ADV.SetActive(true);
            }
        }
    }
    public void object_3()
    {
        if (access_push)
        {
            FirebaseAnalytics.LogEvent("ВыборКонтента", "Шокер", "Элемент_3");
            ADS.countADS++;
            click.Play();
            Initializer.choose_object_1 = false;
            Initializer.choose_object_2 = false;
            Initializer.choose_object_3 = true;
            Initializer.choose_object_4 = false;
            Initializer.choose_object_5 = false;
            GameObject.Find("object_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_3").GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
            GameObject.Find("object_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("Next").GetComponent<Image>().enabled = true;
        }
    }
    public void object_4()
    {
        if (access_push)
        {
            FirebaseAnalytics.LogEvent("ВыборКонтента", "Шокер", "Элемент_4");
            ADS.countADS++;
            click.Play();
            Initializer.choose_object_1 = false;
            Initializer.choose_object_2 = false;
            Initializer.choose_object_3 = false;
            Initializer.choose_object_4 = true;
            Initializer.choose_object_5 = false;
            GameObject.Find("object_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("object_4").GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
            GameObject.Find("object_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("Next").GetComponent<Image>().enabled = true;
        }
    }
    public void object_5()
    {
        click.Play();

        if (access_push)
        {
            // Same lock flow as object_2, with numb_adv set to 5.
            if (Initializer.unlock_object_5)
            {
                FirebaseAnalytics.LogEvent("ВыборКонтента", "Шокер", "Элемент_5");
                ADS.countADS++;

                Initializer.choose_object_1 = false;
                Initializer.choose_object_2 = false;
                Initializer.choose_object_3 = false;
                Initializer.choose_object_4 = false;
                Initializer.choose_object_5 = true;
                GameObject.Find("object_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("object_5").GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 1);
                GameObject.Find("Next").GetComponent<Image>().enabled = true;
            }
            else
            {
                GameObject.Find("Next").GetComponent<Image>().enabled = false;

                numb_adv = 5;

                ADV.SetActive(true);
            }
        }
    }
    public void Next()
    {
        click.Play();

        // Needs an object named Reclama that carries ADS in this scene; the chosen item reaches
        // Game_Screen only through the static Initializer flags.
        GameObject.Find("Reclama").GetComponent<ADS>().Show("Game_Screen");
    }
    public void Yes()
    {
        click.Play();

        // When no ad is ready, a localized toast (key connecting_no_load) is shown and the popup
        // stays open with nothing unlocked.
        if (Advertisement.IsReady())
        {
            FirebaseAnalytics.LogEvent("btn_ADV_yes(Selection_Screen)");

            if (numb_adv == 2)
            {
                FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_2");
            }
            else
            {
                FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_5");
            }

            // The outcome arrives later in HandleShowResult, which reads numb_adv, so numb_adv has
            // to stay unchanged while the video plays.
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            GameObject.Find("Reclama").GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("connecting_no_load"));
        }
    }
    public void No()
    {
        FirebaseAnalytics.LogEvent("btn_ADV_no(Selection_Screen)");
        click.Play();

        // Closing leaves numb_adv as it was; the next tap on a locked item sets it again.
        ADV.SetActive(false);

        if (ADV.activeSelf == true)
        {
            ADV.SetActive(false);
        }
    }
    public void OnBack()
    {
        click.Play();

        FirebaseAnalytics.LogEvent("btn_back(Selection_Screen)");
        GameObject.Find("Reclama").GetComponent<ADS>().ShowBack("Start_Screen");
    }
    private void Start()
    {
        // Guarded like ADS.Start, so whichever Start runs first initializes Unity Ads and the
        // other skips it.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(UnityAdsId, false);
        }
        // Needs both the stored rate_on (1 when the key is missing) and the session flag
        // Initializer.rate_on. Clearing only the static limits the prompt to once per app run; the
        // stored key is not changed here.
        if (PlayerPrefs.GetInt("rate_on", 1) == 1 && Initializer.rate_on)
        {
            Instantiate(fon_rate, GameObject.Find("Canvas").transform);
            Initializer.rate_on = false;
        }
        click = GameObject.Find("Reclama").GetComponent<AudioSource>();

        // Hides the lock overlays of items whose Initializer unlock flag is already true.
        if (Initializer.unlock_object_2)
            GameObject.Find("lock_2").GetComponent<Image>().enabled = false;

        if (Initializer.unlock_object_5)
            GameObject.Find("lock_5").GetComponent<Image>().enabled = false;
    }
    private void HandleShowResult(ShowResult result)
    {
        // Finished and Skipped both grant the unlock: they set the static, persist it as the
        // string "True" that ADS.ItCheckRes reads back, hide the lock image and close the popup.
        // Failed only logs, leaving the popup open and the item locked.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                if (numb_adv == 2)
                {
                    FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_2");

                    Initializer.unlock_object_2 = true;

                    PlayerPrefs.SetString("unlock_object_2", Initializer.unlock_object_2.ToString());

                    GameObject.Find("lock_2").GetComponent<Image>().enabled = false;
                }
                else
                {
                    FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_5");

                    Initializer.unlock_object_5 = true;

                    PlayerPrefs.SetString("unlock_object_5", Initializer.unlock_object_5.ToString());

                    GameObject.Find("lock_5").GetComponent<Image>().enabled = false;
                }
                ADV.SetActive(false);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");

                if (numb_adv == 2)
                {
                    FirebaseAnalytics.LogEvent("Видеореклама", "Пропуск", "Элемент_2");

                    Initializer.unlock_object_2 = true;

                    PlayerPrefs.SetString("unlock_object_2", Initializer.unlock_object_2.ToString());

                    GameObject.Find("lock_2").GetComponent<Image>().enabled = false;
                }
                else
                {
                    FirebaseAnalytics.LogEvent("Видеореклама", "Пропуск", "Элемент_5");

                    Initializer.unlock_object_5 = true;

                    PlayerPrefs.SetString("unlock_object_5", Initializer.unlock_object_5.ToString());

                    GameObject.Find("lock_5").GetComponent<Image>().enabled = false;
                }
                ADV.SetActive(false);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    void Update()
    {
        // Each selected item stays selected only while the scrollbar value is in its band: item 1
        // up to 0.2, item 2 from 0.06 to 0.4, item 3 from 0.3 to 0.7, item 4 from 0.55 to 0.9,
        // item 5 from 0.8. Outside its band the flag is cleared and Next is hidden; for example,
        // item 3 chosen at a value of 0.75 clears choose_object_3.
        if (GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value > 0.2 && Initializer.choose_object_1)
        {
            Initializer.choose_object_1 = false;

            GameObject.Find("Next").GetComponent<Image>().enabled = false;
        }

        // && binds tighter than ||, so each condition reads as (chosen and above the band) or
        // (chosen and below it).
        if (Initializer.choose_object_2 && GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value > 0.4 ||
            Initializer.choose_object_2 && GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value < 0.06)
        {
            Initializer.choose_object_2 = false;

            GameObject.Find("Next").GetComponent<Image>().enabled = false;
        }

        if (GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value > 0.7 && Initializer.choose_object_3 ||
            Initializer.choose_object_3 && GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value < 0.3)
        {
            Initializer.choose_object_3 = false;

            GameObject.Find("Next").GetComponent<Image>().enabled = false;
        }

        if (GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value > 0.9 && Initializer.choose_object_4 ||
            GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value < 0.55 && Initializer.choose_object_4)
        {
            Initializer.choose_object_4 = false;

            GameObject.Find("Next").GetComponent<Image>().enabled = false;
        }

        if (GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value < 0.8 && Initializer.choose_object_5)
        {
            Initializer.choose_object_5 = false;

            GameObject.Find("Next").GetComponent<Image>().enabled = false;
        }

        // On the first frame the scrollbar is off 0, push is set and the tutor_swipe hint is
        // destroyed one second later; push keeps this from repeating.
        if (GameObject.Find("Scrollbar Horizontal").GetComponent<Scrollbar>().value != 0 && push == false)
        {
            push = true;
            Destroy(GameObject.Find("tutor_swipe"), 1);
        }
    }
}
