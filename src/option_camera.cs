/*
 * Scales the UI to screen height against a 1280-pixel design; for example, a 1920-pixel screen
 * gives a factor of 1.5.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using UnityEngine.SceneManagement;
public class option_camera : MonoBehaviour
{
    public CanvasScaler canvas;
    void Start()
    {
        canvas.scaleFactor = Screen.height / 1280f;
    }

    void Update()
    {
        
    }
}
