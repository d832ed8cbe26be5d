/*
 * Sets up shared state when the app launches. Awake picks the UI language and keeps the screen
 * from dimming. Start caps the frame rate at 120, clears Unity's cache, restores the unlock flags
 * from PlayerPrefs, and loads the "Start_Screen" scene one second later. The static fields are
 * process-wide flags that any code can read or write. Only the unlock flags are restored here; the
 * others keep their initial values each launch.
 */
using UnityEngine;

public partial class Initializer : MonoBehaviour
{
    public static int ads_counter;
    public static bool sound_on = true;
    public static bool choose_object_1;
    public static bool choose_object_2;
    public static bool choose_object_3;
    public static bool choose_object_4;
    public static bool choose_object_5;
    public static bool unlock_object_2;
    public static bool unlock_object_5;
    public static bool unlock_color_2;
    public static bool unlock_color_3;
    public static bool unlock_color_4;
    public static bool unlock_color_5;
    public static bool unlock_volume;
    public static bool first_time_bar = true;
    public static bool rate_on;
    public static bool fon_on;
    public static bool look_volume = true;
    private void Awake()
    {
        // Any system language other than Russian falls back to English, so the Localizator tables
        // only need the RU and EN entries.
        Localizator.activeLanguage = (Application.systemLanguage == SystemLanguage.Russian) ? Language.RU : Language.EN;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    private void Start()
    {
        Application.targetFrameRate = 120;
        Caching.ClearCache();
        LoadUnlock();
        // Invoke finds the method by its string name, so renaming wait would silently stop the
        // scene load. The one-second delay keeps this object alive until LoadUnlock has finished.
        Invoke("wait",1);
    }
    private void wait() {
    UnityEngine.SceneManagement.SceneManager.LoadScene("Start_Screen");
    }
    /// <summary>
    /// Each flag is stored as a string, and a missing key means false. A stored text other than a
    /// case-insensitive "True" or "False" makes Boolean.Parse throw, and any flags after it in this
    /// method are then not read.
    /// </summary>
    void LoadUnlock()
    {

        if (PlayerPrefs.HasKey("unlock_object_2"))
        {
            unlock_object_2 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_object_2"));
        }
        else
        {
            unlock_object_2 = false;
        }

        if (PlayerPrefs.HasKey("unlock_object_5"))
        {
            unlock_object_5 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_object_5"));
        }
        else
        {
            unlock_object_5 = false;
        }

        if (PlayerPrefs.HasKey("unlock_color_2"))
        {
            unlock_color_2 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_color_2"));
        }
        else
        {
            unlock_color_2 = false;
        }

        if (PlayerPrefs.HasKey("unlock_color_3"))
        {
            unlock_color_3 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_color_3"));
        }
        else
        {
            unlock_color_3 = false;
        }

        if (PlayerPrefs.HasKey("unlock_color_4"))
        {
            unlock_color_4 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_color_4"));
        }
        else
        {
            unlock_color_4 = false;
        }

        if (PlayerPrefs.HasKey("unlock_color_5"))
        {
            unlock_color_5 = System.Boolean.Parse(PlayerPrefs.GetString("unlock_color_5"));
        }
        else
        {
            unlock_color_5 = false;
        }

        if (PlayerPrefs.HasKey("unlock_volume"))
        {
            unlock_volume = System.Boolean.Parse(PlayerPrefs.GetString("unlock_volume"));
        }
        else
        {
            unlock_volume = false;
        }

    }

}
