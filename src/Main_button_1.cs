/*
 * Drives the start-screen buttons. Each *_down handler swaps in the pressed sprite btn_2 and plays
 * click sound 5. The matching release handler restores btn_1, logs a Firebase event and then acts:
 * it shows an ad tied to "Selection_Screen", opens a store page, opens the rating popup, or opens
 * a link. The audio sources come from the "Reclama" object found at Start, so that object must
 * already exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;
public class Main_button_1 : MonoBehaviour
{  
    public GameObject fon_rate;
    public int fase_anim = 1;
    int info = 1;
/// <summary>
/// Indices 0 and 5 are used, so "Reclama" needs at least six AudioSource components.
/// </summary>
private AudioSource[] click;
    void Start()
    {  click = GameObject.Find("Reclama").GetComponents<AudioSource>();
    NorvaRixAdsIcon.Show();
       
    }
    void LateUpdate()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Unity names an instantiated copy "fon_rate(Clone)", which is how the popup created
            // in rate is found. Escape closes that popup if it is open, and only otherwise quits
            // the app.
            if (GameObject.Find("fon_rate(Clone)"))
            {
                Destroy(GameObject.Find("fon_rate(Clone)"));
            }
            else
            {

                Application.Quit();
            }
        }
    }



    public void start_down(){ GameObject.Find("Start").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/btn_2");
        click[5].Play();
    }
    public void start() {GameObject.Find("fon_electric").GetComponent<AudioSource>().enabled = false;
        FirebaseAnalytics.LogEvent("Кнопка_Старт(StartScreen)");
        GameObject.Find("Start").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/btn_1");
        GameObject.Find("Reclama").GetComponent<ADS>().Show("Selection_Screen");
        }

    public void more_games_down(){GameObject.Find("MoreGames").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/btn_2");
        click[5].Play();
    }
    public void more_games() {
        FirebaseAnalytics.LogEvent("Кнопка_Еще_Игры(StartScreen)");
        GameObject.Find("MoreGames").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/btn_1");
        ADS.countADS++;
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER");


    }
    public void rate(){ FirebaseAnalytics.LogEvent("Кнопка_Оценить(StartScreen)");
        click[0].Play();
        ADS.countADS++;
        // The popup is parented to "Canvas", so it inherits that canvas's scaling.
        Instantiate(fon_rate,GameObject.Find("Canvas").transform);
    }
    public  void vk() {
        FirebaseAnalytics.LogEvent("btn_VK(StartScreen)");
        click[0].Play();
        Application.OpenURL("https://vk.com/studio_example");
    }
    /// <summary>
    /// Each physics step advances one frame of a three-frame flash, 1 → 2 → 3 → 1. At the default
    /// 0.02 s step, the full cycle takes 0.06 s. Setting fase_anim to any value outside 1–3 freezes
    /// the animation.
    /// </summary>
    void FixedUpdate()
    {
        if (fase_anim == 1)
        {
            GameObject.Find("fon_electric").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/flash_1");
            fase_anim = 2;

        }
        else if (fase_anim == 2)
        {
            GameObject.Find("fon_electric").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/flash_2");
            fase_anim = 3;
        }
        else if (fase_anim == 3)
        {
            GameObject.Find("fon_electric").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Main/flash_3");
            fase_anim = 1;
        }
    }
}
