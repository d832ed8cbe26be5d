/*
 * Handles the rating popup. Stars 1–3 reveal the feedback form: window, texts, input field and
 * send button. Stars 4–5 hide it, open the app's store page and close the popup. cancel closes it
 * too, and both cancel and star_45 store rate_on as 0. send plays a sound, and one second later
 * Send hides the form, shows a localized thank-you toast and destroys the popup. Every element is
 * looked up by name on each call. GameObject.Find only sees active objects, so the form is hidden
 * by disabling components rather than deactivating its GameObjects.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
public class rate_script : MonoBehaviour
{
    public AudioSource Send_audio;
/// <summary>
/// GetComponent returns the first AudioSource on "Reclama", which is the same source Main_button_1
/// plays as click[0].
/// </summary>
private    AudioSource click;
    void Start()
    {
        click = GameObject.Find("Reclama").GetComponent<AudioSource>();
    }

    /// <summary>
    /// star_1, star_2 and star_3 differ only in the analytics event they log.
    /// </summary>
    public void star_1(){FirebaseAnalytics.LogEvent("Оценка_1_звезда");   click.Play();
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = true;
        GameObject.Find("text_intro").GetComponent<Text>().enabled = true;
        GameObject.Find("text_enter").GetComponent<Text>().enabled = true;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = true;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = true;
        GameObject.Find("send").GetComponent<Image>().enabled = true;}
    public void star_2(){ FirebaseAnalytics.LogEvent("Оценка_2_звезды");    click.Play();
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = true;
        GameObject.Find("text_intro").GetComponent<Text>().enabled = true;
        GameObject.Find("text_enter").GetComponent<Text>().enabled = true;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = true;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = true;
        GameObject.Find("send").GetComponent<Image>().enabled = true;}
    public void star_3(){ FirebaseAnalytics.LogEvent("Оценка_3_звезды");    click.Play();
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = true;
        GameObject.Find("text_intro").GetComponent<Text>().enabled = true;
        GameObject.Find("text_enter").GetComponent<Text>().enabled = true;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = true;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = true;
        GameObject.Find("send").GetComponent<Image>().enabled = true;}
    public void star_45() {FirebaseAnalytics.LogEvent("Оценка_4-5_звезд");PlayerPrefs.SetInt("rate_on", 0);
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = false;
        GameObject.Find("text_intro").GetComponent<Text>().enabled = false;
        GameObject.Find("text_enter").GetComponent<Text>().enabled = false;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = false;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = false;
        // Application.identifier is this app's package name, so the link opens its own store
        // listing.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        Destroy(GameObject.Find("fon_rate(Clone)"));
    }
    public void cancel(){ FirebaseAnalytics.LogEvent("Оценка_закрыть"); click.Play();
        PlayerPrefs.SetInt("rate_on", 0);
        GameObject.Find("text_intro").GetComponent<Text>().enabled = false;
        GameObject.Find("text_enter").GetComponent<Text>().enabled = false;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = false;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = false;
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = false;

        Destroy(GameObject.Find("fon_rate(Clone)"));
    }

    public void send() {Send_audio.Play();

    // The string name "Send" must match the private method, which differs from this one only in
    // case. The one-second delay lets Send_audio play before the popup is destroyed.
    Invoke("Send", 1);
    }

    void Send(){FirebaseAnalytics.LogEvent("Оценка_отправить_сообщение"); 
        GameObject.Find("send").GetComponent<Image>().enabled = false;
        GameObject.Find("text_intro").GetComponent<Text>().enabled = false; 
        GameObject.Find("text_enter").GetComponent<Text>().enabled = false;
        GameObject.Find("Text_send").GetComponent<Text>().enabled = false;
        GameObject.Find("InputField").GetComponent<InputField>().enabled = false;
        GameObject.Find("window_rate_2").GetComponent<Image>().enabled = false;
        // FindObjectOfType returns an active ADS instance, and that object must also carry a
        // ToastMessageScript or this line throws.
        FindObjectOfType<ADS>().GetComponent<ToastMessageScript>().showToastOnUiThread(Localizator.GetTextValue("sended"));
        Destroy(GameObject.Find("fon_rate(Clone)"));
    }
}
