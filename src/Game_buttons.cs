/*
 * Runs the in-game screen of a shocker toy: a held button strobes the device torch through NatCam,
 * vibrates the phone, animates spark images and counts a wattage readout up and down. Start reads
 * the static Initializer flags to configure the chosen object, its maximum wattage and which locks
 * are shown, and caches the tagged spark images and the AudioSources used by the other methods.
 * The colour buttons and the volume slider open the ADV panel when their item is locked; Yes plays
 * a Unity Ads rewarded video, and HandleShowResult unlocks the item and stores it in PlayerPrefs.
 * The access_shok flag, set on press and cleared on release, ties the torch strobe, the wattage
 * counter and the background flicker together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using NatCamU.Core;

public class Game_buttons : MonoBehaviour
{
    /// <summary>
    /// True from a press on objects 1 to 3 until on_off_shoker_push_up; objects 4 and 5 never set
    /// it, so their press does not raise the wattage or flicker the background.
    /// </summary>
    private bool access_shok;
    /// <summary>
    /// Flicker phase for BackGround_2, flipped on every FixedUpdate step while access_shok is true.
    /// </summary>
    private bool BG_light;
    public GameObject ADV;
    public GameObject shok_pack;
    public GameObject shok_pack_2;
    public GameObject shok_pack_4_5;
    /// <summary>
    /// Value shown in Text_indicate; FixedUpdate keeps it between 0 and max_W.
    /// </summary>
    private int  current_W;
    /// <summary>
    /// Stays 1000 unless Start picks 5000 or 10000 for objects 2 and 3.
    /// </summary>
    private int max_W = 1000;
    /// <summary>
    /// Step count of the bzz_shok chain, reset to 0 when the chain ends.
    /// </summary>
    private int cnt;  
    /// <summary>
    /// Tells Yes and HandleShowResult which item the ad is for: 2 to 5 are colours color_2 to
    /// color_5, 6 is the volume slider.
    /// </summary>
    private int numb_adv;
    /// <summary>
    /// AudioSources on the Reclama object, filled in Start: index 0 is the UI click, 1 to 3 belong
    /// to objects 1 to 3, and 4 serves objects 4 and 5, so at least five are needed.
    /// </summary>
    private AudioSource[] click;
    /// <summary>
    /// Spark images found by tag in Start; the colour and release methods index 0 to 4 of shok_1
    /// and shok_2 and 0 to 2 of shok_3, so the scene must hold at least that many active tagged
    /// objects.
    /// </summary>
    private GameObject[] shok_1;
    private GameObject[] shok_2;
    private GameObject[] shok_3;
    /// <summary>
    /// Game id passed to Advertisement.Initialize in Start, set from the inspector.
    /// </summary>
    public string UnityAdsId = string.Empty;

    private void LateUpdate()
    { 
        // Escape closes the ad prompt if it is open, and only otherwise leaves the screen.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ADV.activeSelf)
            {
                click[0].Play();
                ADV.SetActive(false);
            }
            else OnBack();
        }       
    }
    public void OnBack()
    {
        click[0].Play();
        Firebase.Analytics.FirebaseAnalytics.LogEvent("btn_back(Game_Screen)");
        // Screen navigation is handed to the ADS component, which gets the target scene name.
        GameObject.Find("Reclama").GetComponent<ADS>().ShowBack("Selection_Screen");
    }     
    public void on_off_bar()
    {
        // Flips the Animator's "access" bool, which opens or closes the bar; ftb also sets it to
        // false once after start.
        if (!GameObject.Find("bar").GetComponent<Animator>().GetBool("access"))
        {
            GameObject.Find("bar").GetComponent<Animator>().SetBool("access", true);
        }
        else
        {
            GameObject.Find("bar").GetComponent<Animator>().SetBool("access", false);
        }
    }
    public void on_off_shoker_push_down()
    {
        // The first set Initializer.choose_object flag wins, so if more than one is set, the
        // lower-numbered object is used.
        if (Initializer.choose_object_1)
        {
            // The torch is toggled at once, and bzz_shok_2 keeps toggling it every 0.1 s for as
            // long as access_shok stays true.
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
            Invoke("bzz_shok_2", 0.1f);
            // Set after the Invoke but in the same frame, so the flag is already true when
            // bzz_shok_2 first runs 0.1 s later.
            access_shok = true;
            shok_pack.GetComponent<Animator>().enabled = true;
            // The sound for objects 1 to 3 starts and stops by enabling the AudioSource component,
            // while objects 4 and 5 call Play on theirs.
            click[1].enabled = true;
         
        }
        else if (Initializer.choose_object_2)
        {
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
            Invoke("bzz_shok_2", 0.1f);
            access_shok = true;
            click[2].enabled = true;
            shok_pack.GetComponent<Animator>().enabled = true;

        }
        else if (Initializer.choose_object_3)
        {
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
            Invoke("bzz_shok_2", 0.1f);
            access_shok = true;
            click[3].enabled = true;
            shok_pack_2.GetComponent<Animator>().enabled = true;

        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            // Objects 4 and 5 fire one timed burst instead of a held strobe: one toggle here plus
            // three in bzz_shok after 0.5 s.
            click[4].Play();
            Handheld.Vibrate();
            GameObject.Find("shok_bullet_pack").GetComponent<Animator>().SetBool("shoot", true);
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
            Invoke("bzz_shok", 0.5f);
            
        }
    }
    public void on_off_shoker_push_up()
    {
        // Clearing the flag stops the bzz_shok_2 chain at its next tick, which switches the torch
        // off, and makes FixedUpdate start lowering the wattage.
        access_shok = false;
        shok_pack.GetComponent<Animator>().enabled = false;
        shok_pack_2.GetComponent<Animator>().enabled = false;

        // Hides all ten spark images whichever object is in use.
        shok_1[0].GetComponent<Image>().enabled = false;
        shok_1[1].GetComponent<Image>().enabled = false;
        shok_1[2].GetComponent<Image>().enabled = false;
        shok_1[3].GetComponent<Image>().enabled = false;
        shok_1[4].GetComponent<Image>().enabled = false;
        shok_2[0].GetComponent<Image>().enabled = false;
        shok_2[1].GetComponent<Image>().enabled = false;
        shok_2[2].GetComponent<Image>().enabled = false;
        shok_2[3].GetComponent<Image>().enabled = false;
        shok_2[4].GetComponent<Image>().enabled = false;

        if (Initializer.choose_object_1)
        {
            click[1].enabled = false;
        }
        else if (Initializer.choose_object_2)
        {
            click[2].enabled = false;
        }
        else if (Initializer.choose_object_3)
        {
            click[3].enabled = false;
        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            GameObject.Find("shok_bullet_pack").GetComponent<Animator>().SetBool("shoot", false);

        }
    }
    void bzz_shok()
    {
        // Each call with cnt below 3 toggles the torch, vibrates and schedules another call 0.1 s
        // later. Traced from 0: calls raise cnt to 1, 2 and 3, and the fourth resets it to 0. With
        // the toggle in on_off_shoker_push_down that makes four toggles in all, so a torch that
        // started off ends off.
        if (cnt < 3)
        {
            // The counter is a field, so a second press during a burst joins the same count and
            // both chains end once it reaches 3.
            cnt++;
            Handheld.Vibrate();
            Invoke("bzz_shok", 0.1f);
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
        }
        else
        {
            cnt = 0;
            return;
        }
    }
    void bzz_shok_2()
    {
        // Self-rescheduling strobe: while access_shok holds, the torch flips every 0.1 s.
        if (access_shok)
        {
            Invoke("bzz_shok_2", 0.1f);
            NatCam.Camera.TorchMode = NatCam.Camera.TorchMode == Switch.On ? Switch.Off : Switch.On;
        }
        else
        { 
            // Forcing Off, not toggling, means the torch ends dark whatever phase the strobe was
            // in.
            NatCam.Camera.TorchMode = Switch.Off;
            return; 
        }
    }
    public void color_1()
    {
        // Colour 1 has no unlock check and is always applied. shok_1 and shok_2 get the pattern
        // -3, -2, -1, -2, -3 across indexes 0 to 4, so the middle image gets the -1 sprite and the
        // outer ones get -3.
        if (Initializer.choose_object_1 || Initializer.choose_object_2 || Initializer.choose_object_3)
        {
            shok_1[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-3");
            shok_1[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-2");
            shok_1[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-1");
            shok_1[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-2");
            shok_1[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-3");
            shok_2[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-3");
            shok_2[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-2");
            shok_2[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-1");
            shok_2[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-2");
            shok_2[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-3");
        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            // Objects 4 and 5 use one base sprite for shok_bullet and the -1 variant for all three
            // shok_3 images.
            GameObject.Find("shok_bullet").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1");
            shok_3[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-1");
            shok_3[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-1");
            shok_3[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash1-1");
        }
        // The selected colour button is shown at 0.8 scale and the other four are reset to 1, so
        // exactly one looks pressed.
        GameObject.Find("color_1").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 1);
        GameObject.Find("color_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GameObject.Find("color_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GameObject.Find("color_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GameObject.Find("color_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }
    public void color_2()
    { 
        if (Initializer.choose_object_1 || Initializer.choose_object_2 || Initializer.choose_object_3)
        {
            // When colour 2 is locked, no sprite is changed; numb_adv records the item and the ADV
            // panel asks whether to watch an ad.
            if (Initializer.unlock_color_2)
            {
                shok_1[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-3");
                shok_1[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-2");
                shok_1[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-1");
                shok_1[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-2");
                shok_1[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-3");
                shok_2[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-3");
                shok_2[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-2");
                shok_2[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-1");
                shok_2[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-2");
                shok_2[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-3");
            }
            else
            {
                numb_adv = 2;
                ADV.SetActive(true);
            } 
        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            if (Initializer.unlock_color_2)
            {
                GameObject.Find("shok_bullet").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2");
                shok_3[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-1");
                shok_3[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-1");
                shok_3[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash2-1");
            }
            else
            {
                numb_adv = 2;
                ADV.SetActive(true);
            }
        }
        // The button highlight changes only when the colour is unlocked, so a tap on a locked
        // colour leaves the current choice marked.
        if (Initializer.unlock_color_2)
        {
            GameObject.Find("color_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_2").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 1);
            GameObject.Find("color_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }        
    }
    public void color_3()
    {
        if (Initializer.choose_object_1 || Initializer.choose_object_2 || Initializer.choose_object_3)
        {
            // Same flow as color_2 for colour 3: apply if unlocked, otherwise prompt an ad with
            // numb_adv 3.
            if (Initializer.unlock_color_3)
            {
                shok_1[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-3");
                shok_1[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-2");
                shok_1[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-1");
                shok_1[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-2");
                shok_1[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-3");
                shok_2[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-3");
                shok_2[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-2");
                shok_2[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-1");
                shok_2[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-2");
                shok_2[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-3");
            }
            else
            {
                numb_adv = 3;
                ADV.SetActive(true);
            }
        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            if (Initializer.unlock_color_3)
            {
                GameObject.Find("shok_bullet").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3");
                shok_3[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-1");
                shok_3[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-1");
                shok_3[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash3-1");
            }
            else
            {
                numb_adv = 3;
                ADV.SetActive(true);
            }
        }
        if (Initializer.unlock_color_3)
        {
            GameObject.Find("color_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_3").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 1);
            GameObject.Find("color_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
    }
    public void color_4()
    {
        if (Initializer.choose_object_1 || Initializer.choose_object_2 || Initializer.choose_object_3)
        {
            // Same flow as color_2 for colour 4, with numb_adv 4 when locked.
            if (Initializer.unlock_color_4)
            {
                shok_1[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-3");
                shok_1[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-2");
                shok_1[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-1");
                shok_1[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-2");
                shok_1[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-3");
                shok_2[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-3"); 
                shok_2[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-2");
                shok_2[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-1");
                shok_2[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-2");
                shok_2[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-3");
            }
            else
            {
                numb_adv = 4;
                ADV.SetActive(true);
            }

        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            if (Initializer.unlock_color_4)
            {
                GameObject.Find("shok_bullet").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4");
                shok_3[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-1");
                shok_3[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-1");
                shok_3[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash4-1");
            }
            else
            {
                numb_adv = 4;
                ADV.SetActive(true);
            }
        }
        if (Initializer.unlock_color_4)
        {
            GameObject.Find("color_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_4").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 1);
            GameObject.Find("color_5").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
    }
    public void color_5()
    {
        if (Initializer.choose_object_1 || Initializer.choose_object_2 || Initializer.choose_object_3)
        {
            // Same flow as color_2 for colour 5, with numb_adv 5 when locked.
            if (Initializer.unlock_color_5)
            {
                shok_1[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-3");
                shok_1[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-2");
                shok_1[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-1");
                shok_1[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-2");
                shok_1[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-3");
                shok_2[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-3");
                shok_2[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-2");
                shok_2[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-1");
                shok_2[3].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-2");
                shok_2[4].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-3");
            }
            else
            {
                numb_adv = 5;
                ADV.SetActive(true);
            }

        }
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
        {
            if (Initializer.unlock_color_5)
            {
                GameObject.Find("shok_bullet").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5");
                shok_3[0].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-1");
                shok_3[1].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-1");
                shok_3[2].GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/flash5-1");
            }
            else
            {
                numb_adv = 5;
                ADV.SetActive(true);
            }
        }
        if (Initializer.unlock_color_5)
        {
            GameObject.Find("color_1").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_2").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_3").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_4").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            GameObject.Find("color_5").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 1);
        }
    }
    public void Yes()
    {
        click[0].Play();
        // If no ad is ready, the panel stays open and a localized toast is shown, so the user can
        // try again.
        if (Advertisement.IsReady())
        {

            Firebase.Analytics.FirebaseAnalytics.LogEvent("btn_ADV_yes(Game_Screen)");
            // Logs a start event labelled with the item from numb_adv; a value outside 2 to 6 logs
            // only the button event.
            if (numb_adv == 2)
                Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_2");
            else if (numb_adv == 3)
                Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_3");
            else if (numb_adv == 4)
                Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_4");
            else if (numb_adv == 5)
                Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_5");
            else if (numb_adv == 6)
                Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Старт", "Элемент_Volume");

            ShowOptions options = new ShowOptions();
            // The result arrives later in HandleShowResult, which reads numb_adv again, so
            // numb_adv must not change while the ad plays.
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            GameObject.Find("Reclama").GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("connecting_no_load"));
        }    
    }
    public void No()
    {
        ADV.SetActive(false);
        Firebase.Analytics.FirebaseAnalytics.LogEvent("btn_ADV_no(Game_Screen)");
        // Putting the slider back to 0.1 keeps the locked volume below the 0.5 threshold in
        // FixedUpdate.
        GameObject.Find("Slider").GetComponent<Slider>().value = 0.1f;
        // Re-arms the volume prompt, so moving the slider above 0.5 again opens the panel once
        // more.
        Initializer.look_volume = true;
        click[0].Play();
    }
    void FixedUpdate()
    {
        // A locked volume slider is allowed only up to 0.5. Going above it, while look_volume is
        // armed, opens the ad prompt with numb_adv 6 and snaps the slider back to 0.1. Clearing
        // look_volume makes the prompt fire once until No sets it again.
        if (GameObject.Find("Slider").GetComponent<Slider>().value > 0.5f && !Initializer.unlock_volume && Initializer.look_volume)
        {
            Initializer.look_volume = false;
            numb_adv = 6;
            ADV.SetActive(true);
            GameObject.Find("Slider").GetComponent<Slider>().value = 0.1f;
        }          
        // While the trigger is held, wattage rises by 100 each physics step. For example, with
        // max_W 1000 it takes ten steps from 0 to reach 1000.
        if (access_shok && current_W < max_W)
        {   
            Handheld.Vibrate();
            current_W += 100;
            GameObject.Find("Text_indicate").GetComponent<Text>().text = current_W.ToString() + " W";
        }
        else if (access_shok && current_W >= max_W)
        {
            Handheld.Vibrate();
            current_W = max_W;
            GameObject.Find("Text_indicate").GetComponent<Text>().text = max_W.ToString() + " W";
        }
        else if (!access_shok && current_W > 0)
        {
            Handheld.Vibrate();
            // After release, wattage drops by 250 per step without going below zero. Traced from
            // 1000: 750, 500, 250, then 0, because 250 is not above 250. From 300: 50, then 0.
            current_W = current_W > 250 ? current_W - 250 : 0;
            GameObject.Find("Text_indicate").GetComponent<Text>().text = current_W.ToString() + " W";
            // BackGround_2 is hidden on every released step, so the flicker left from the last
            // held step is cleared.
            GameObject.Find("BackGround_2").GetComponent<Image>().enabled = false;
        }
        else if (!access_shok && current_W <= 0)
        {
            current_W = 0;
            GameObject.Find("Text_indicate").GetComponent<Text>().text = current_W.ToString()+" W";
            GameObject.Find("BackGround_2").GetComponent<Image>().enabled = false;

        }
        // The else belongs to the inner if, so both branches run only while access_shok is true.
        // The image then alternates on and off each physics step.
        if(access_shok)
        if (!BG_light)
        {
            BG_light = true;
            GameObject.Find("BackGround_2").GetComponent<Image>().enabled = true;
        }
        else { 
            BG_light = false;
            GameObject.Find("BackGround_2").GetComponent<Image>().enabled = false;
        }




    }
    void Start()
    {
        // Marks Initializer.rate_on on entering this screen.
        Initializer.rate_on = true;
        // Lock icons start visible and are hidden for each item already unlocked in Initializer.
        if (Initializer.unlock_volume)
        {

            GameObject.Find("lock_volume").GetComponent<Image>().enabled = false;
        }
        if (Initializer.unlock_color_2)
        {
            GameObject.Find("lock_color_2").GetComponent<Image>().enabled = false;
        }
        if (Initializer.unlock_color_3)
        {

            GameObject.Find("lock_color_3").GetComponent<Image>().enabled = false;
        }
        if (Initializer.unlock_color_4)
        {

            GameObject.Find("lock_color_4").GetComponent<Image>().enabled = false;
        }
        if (Initializer.unlock_color_5)
        {

            GameObject.Find("lock_color_5").GetComponent<Image>().enabled = false;
        }

        // ftb runs 1.5 s after start and closes the bar only on the first visit.
        Invoke("ftb", 1.5f);
        // FindGameObjectsWithTag returns only active objects, so the tagged spark images must be
        // active when Start runs.
        shok_1 = GameObject.FindGameObjectsWithTag("shok_1");
        shok_2 = GameObject.FindGameObjectsWithTag("shok_2");
        shok_3 = GameObject.FindGameObjectsWithTag("shok_3");
        // Initializes Unity Ads only where it is supported and not yet initialized; the false
        // argument turns test mode off.
        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(UnityAdsId, false);
        }

        
        // Cached here before Update, FixedUpdate and LateUpdate use click, since Start runs before
        // the first of them.
        click = GameObject.Find("Reclama").GetComponents<AudioSource>();
         
        // Sets up each object. Objects 1 to 3 set max_W to 1000, 5000 or 10000; object 3 also
        // turns the indicator 90 degrees and swaps to the Shoker_3 image. Objects 4 and 5 keep
        // max_W at 1000 and switch on the camera RawImage, the bullet image and their own taser
        // sprite.
        if (Initializer.choose_object_1)
        {
            max_W = 1000;
        }
        else if (Initializer.choose_object_2)
        {
            max_W = 5000;
            GameObject.Find("Shoker").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/2");

        }
        else if (Initializer.choose_object_3)
        {
            max_W = 10000;
            GameObject.Find("indicate").GetComponent<RectTransform>().Rotate(0, 0, 90);
            GameObject.Find("Shoker").GetComponent<Image>().enabled = false;
            GameObject.Find("Shoker_3").GetComponent<Image>().enabled = true;

        }
        else if (Initializer.choose_object_4)
        {
            GameObject.Find("shok_bullet").GetComponent<Image>().enabled = true;
            GameObject.Find("Camera").GetComponent<RawImage>().enabled = true;
            GameObject.Find("Shoker_4_5").GetComponent<Image>().enabled = true;
            GameObject.Find("Shoker_4_5").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/taser1");

        }

        else if (Initializer.choose_object_5)
        {
            GameObject.Find("shok_bullet").GetComponent<Image>().enabled = true;
            GameObject.Find("Camera").GetComponent<RawImage>().enabled = true;
            GameObject.Find("Shoker_4_5").GetComponent<Image>().enabled = true;
            GameObject.Find("Shoker_4_5").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Game/taser2");
        }
    }
    void Update()
    {
        // The slider sets the active object's sound volume with a 0.1 floor offset. For example,
        // slider 0.1 gives 0.2, and slider 0.5 gives 0.6. AudioSource clamps volume to the range 0
        // to 1.
        if (Initializer.choose_object_1)
        {
            click[1].volume = GameObject.Find("Slider").GetComponent<Slider>().value + 0.1f; 
        }
        else if (Initializer.choose_object_2)
            click[2].volume = GameObject.Find("Slider").GetComponent<Slider>().value + 0.1f; 
        else if (Initializer.choose_object_3)
            click[3].volume = GameObject.Find("Slider").GetComponent<Slider>().value + 0.1f; 
        else if (Initializer.choose_object_4 || Initializer.choose_object_5)
            click[4].volume = GameObject.Find("Slider").GetComponent<Slider>().value + 0.1f; 
    }
    void ftb()
    {
        // first_time_bar is static, so the bar is closed automatically only until the flag has
        // been cleared.
        if (Initializer.first_time_bar)
        {
            GameObject.Find("bar").GetComponent<Animator>().SetBool("access", false);
            Initializer.first_time_bar = false;
        }
    }

    
    void HandleShowResult(ShowResult result)
    {

        switch (result)
        {

            // Only a finished ad unlocks anything. The flag is set in Initializer, saved to
            // PlayerPrefs as the string "True" and the lock icon is hidden. The new colour is not
            // applied, so the user taps the button again to use it.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                if (numb_adv == 2)
                {
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_2");
                    Initializer.unlock_color_2 = true;
                    PlayerPrefs.SetString("unlock_color_2", Initializer.unlock_color_2.ToString());
                    GameObject.Find("lock_color_2").GetComponent<Image>().enabled = false;
                }
                else if (numb_adv == 3)
                {
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_3");
                    Initializer.unlock_color_3 = true;
                    PlayerPrefs.SetString("unlock_color_3", Initializer.unlock_color_3.ToString());
                    GameObject.Find("lock_color_3").GetComponent<Image>().enabled = false;
                }
                else if (numb_adv == 4)
                {
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_4");
                    Initializer.unlock_color_4 = true;
                    PlayerPrefs.SetString("unlock_color_4", Initializer.unlock_color_4.ToString());
                    GameObject.Find("lock_color_4").GetComponent<Image>().enabled = false;
                }
                else if (numb_adv == 5)
                {
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_5");
                    Initializer.unlock_color_5 = true;
                    PlayerPrefs.SetString("unlock_color_5", Initializer.unlock_color_5.ToString());
                    GameObject.Find("lock_color_5").GetComponent<Image>().enabled = false;
                }
                else if (numb_adv == 6)
                {
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("Видеореклама", "Финиш", "Элемент_volume");
                    Initializer.unlock_volume = true;
                    PlayerPrefs.SetString("unlock_volume", Initializer.unlock_volume.ToString());
                    GameObject.Find("lock_volume").GetComponent<Image>().enabled = false;
                }
           
                // The panel closes only on Finished. After Failed, or after Skipped, which no case
                // handles, the panel stays open.
                ADV.SetActive(false);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

    }
}
