/*
 * Checks what the app does when it starts: the timed step from the logo to the start screen, the
 * language picked from the system culture, prefs written on a first run and read back on later
 * ones, and the shared helpers for localized text, canvas scaling and scene loading. Every test
 * begins from the base class's fresh statics and empty prefs file. Within one test, a second
 * Launch boots again over the prefs the first one left behind.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LogoScreenOpensTheStartScreenOneSecondLater()
    {
        Host.Boot();
        // 0.9 seconds is just under the logo delay, so the logo canvas must still be up; the extra
        // 0.1 seconds then crosses the one-second mark.
        Host.Wait(0.9f);
        Assert.NotNull(GameObject.Find("LogoScreen1Canvas"));
        Host.Wait(0.1f);
        Assert.Contains("Scene loaded: Start_Screen", log.ToString());
        Assert.NotNull(GameObject.Find("StartScreenCanvas"));
        // Boot also caps the frame rate and keeps the screen awake.
        Assert.Equal(120, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Theory]
    [InlineData("ru-RU", Language.RU, "СТАРТ")]
    [InlineData("de-DE", Language.EN, "START")]
    public void RussianSystemLanguagePicksRussianAnyOtherEnglish(string culture, Language language, string startLabel)
    {
        // Set before Launch, because the language is chosen at startup from the UI culture; German
        // stands for any culture other than Russian and falls back to English.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Launch();
        Assert.Equal(language, Localizator.activeLanguage);
        Assert.Equal(startLabel, Label("Start").text);
    }

    [Fact]
    public void FirstRunStoresTheStateAndLaterRunsRestoreIt()
    {
        Launch();
        // A first run writes defaults: the unlock as the string False, and sound and vibration as
        // 1. The fallback of 0 shows that these keys were really stored.
        Assert.Equal("False", PlayerPrefs.GetString("unlock_object_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundState", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("VibrationState", 0));

        // The second Launch reads from the same prefs file, so the stored True must come back as
        // the static flag.
        PlayerPrefs.SetString("unlock_object_5", "True");
        Launch();
        Assert.True(Initializer.unlock_object_5);
        Assert.True(On<Image>("vibration").enabled);
        Assert.False(On<Image>("sound").enabled);
    }

    [Fact]
    public void StoredUnlockOtherThanTrueLoadsAsLocked()
    {
        // Only the exact string True counts as unlocked, so a lowercase true loads as locked.
        PlayerPrefs.SetString("unlock_object_2", "true");
        Launch();
        Assert.False(Initializer.unlock_object_2);
    }

    [Fact]
    public void AdsOpensItsSiteAndLoadsScenes()
    {
        Launch();
        Script<ADS>().Open();
        Assert.Contains("URL opened: https://sayat.me/sample_user", log.ToString());
        Script<ADS>().ShowBack("Selection_Screen");
        Host.Frame();
        Assert.NotNull(GameObject.Find("Scrollbar Horizontal"));
    }

    [Fact]
    public void SavedUnlocksSurviveARestart()
    {
        // The static is cleared by hand so only the stored value can set it again, and the stored
        // rate_on of 0 must survive the boot unchanged.
        PlayerPrefs.SetString("unlock_color_3", "True");
        PlayerPrefs.SetInt("rate_on", 0);
        Initializer.unlock_color_3 = false;
        Launch();
        Assert.True(Initializer.unlock_color_3);
        Assert.Equal(0, PlayerPrefs.GetInt("rate_on", 1));
    }

    [Fact]
    public void LocalizedTextAndSpriteFollowTheirKey()
    {
        Launch();
        Script<Main_button_1>().rate();
        Host.Frame();
        Assert.Equal("bcg2", On<Image>("fon_rate(Clone)").sprite.name);
        var label = Label("Start");
        // setKey replaces the text at once; an unknown key gives an empty string rather than the
        // key itself.
        label.GetComponent<LocalizedText>().setKey("MoreGames");
        Assert.Equal("MORE GAMES", label.text);
        label.GetComponent<LocalizedText>().setKey("no_such_key");
        Assert.Equal("", label.text);
    }

    [Fact]
    public void SpreadsheetRowsAnswerInThePickedLanguage()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        // One row laid out flat as key, then English, then Russian; with a Russian culture the
        // lookup answers with the Russian cell.
        Localizator.generalSpreadSheet = new() { "greeting", "Hello", "Привет" };
        Launch();
        // Adding a Localizator makes it take up the new rows, while built-in keys such as Start
        // still answer.
        GameObject.Find("Canvas").AddComponent<Localizator>();
        Assert.Equal("Привет", Localizator.GetTextValue("greeting"));
        Assert.Equal("СТАРТ", Localizator.GetTextValue("Start"));
    }

    [Fact]
    public void CanvasScalesToTheScreenHeight()
    {
        // The expected factor of 1.5 is this height divided by a reference height of 1280.
        Screen.height = 1920;
        Open("Game_Screen");
        Assert.Equal(1.5f, On<UnityEngine.UI.CanvasScaler>("Canvas").scaleFactor);
    }
}
