using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the app afresh on the engine stand-in: saved prefs in a temporary file, the
/// game's statics as at a first launch, the printed log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    protected GameTest()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        File.Delete(PlayerPrefs.path);
        Advertisement.SetReadyForTest(null);
        Initializer.unlock_color_2 = Initializer.unlock_color_3 = Initializer.unlock_color_4 = Initializer.unlock_color_5 = false;
        Initializer.unlock_volume = Initializer.rate_on = Initializer.unlock_object_2 = Initializer.unlock_object_5 = false;
        Initializer.choose_object_1 = Initializer.choose_object_2 = Initializer.choose_object_3 = Initializer.choose_object_4 = Initializer.choose_object_5 = false;
        NatCamU.Core.NatCam.Camera.TorchMode = NatCamU.Core.Switch.Off;
        Initializer.first_time_bar = Initializer.look_volume = true;
        Localizator.localizedText = null;
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        CultureInfo.CurrentUICulture = culture;
        File.Delete(PlayerPrefs.path);
    }

    /// <summary>Launches the app and waits the logo second out: the start screen is up.</summary>
    protected void Launch()
    {
        Host.Boot();
        Host.Wait(1);
    }

    /// <summary>Taps through the menus to the given screen, as a player would.</summary>
    protected void Open(string scene)
    {
        Launch();
        Script<ADS>().Show(scene);
        Host.Frame();
    }

    /// <summary>The back key, seen by the scripts in the next frame.</summary>
    protected static void PressEscape()
    {
        Host.Press(KeyCode.Escape);
        Host.Frame();
    }

    protected static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static Text Label(string key) =>
        System.Array.Find(UnityEngine.Object.FindObjectsOfType<LocalizedText>(), l => l.key == key).GetComponent<Text>();

    protected static T On<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
