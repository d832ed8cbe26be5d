/*
 * Exercises the start screen buttons in Main_button_1 and the rating dialog run by rate_script.
 * The *_down handlers show a button's pressed sprite, and the release handler switches it back
 * before acting. The rating dialog is a copy placed under Canvas: a low score reveals a feedback
 * form, a high score or cancel stores rate_on as 0 and closes it, and sending closes it one second
 * later. Escape closes the dialog before it quits the app.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : GameTest
{
    void OpenRatingDialog()
    {
        Launch();
        Script<Main_button_1>().rate();
        Host.Frame();
    }

    [Fact]
    public void StartMutesTheBackgroundAndOpensTheSelectionScreen()
    {
        Launch();
        Script<Main_button_1>().start_down();
        Assert.Equal("btn_2", On<Image>("Start").sprite.name);
        Script<Main_button_1>().start();
        // The background audio source is disabled at once; the analytics line and the selection
        // screen are checked only after the next frame.
        Assert.False(On<AudioSource>("fon_electric").enabled);
        Assert.Equal("btn_1", On<Image>("Start").sprite.name);
        Host.Frame();
        Assert.Contains("Analytics: Кнопка_Старт(StartScreen)", log.ToString());
        Assert.NotNull(GameObject.Find("Scrollbar Horizontal"));
    }

    [Fact]
    public void MoreGamesCountsAndOpensTheDevelopersPage()
    {
        Launch();
        Script<Main_button_1>().more_games_down();
        Assert.Equal("btn_2", On<Image>("MoreGames").sprite.name);
        // countADS is a static that the base setup does not reset, so it is read before the tap
        // and compared relative to that value.
        var count = ADS.countADS;
        Script<Main_button_1>().more_games();
        Assert.Equal(count + 1, ADS.countADS);
        Assert.Equal("btn_1", On<Image>("MoreGames").sprite.name);
        Assert.Contains("URL opened: https://play.google.com/store/apps/dev?id=", log.ToString());
    }

    [Fact]
    public void VkOpensTheStudioPage()
    {
        Launch();
        Script<Main_button_1>().vk();
        Assert.Contains("URL opened: https://vk.com/studio_example", log.ToString());
    }

    [Fact]
    public void RateOpensADialogCopyUnderCanvas()
    {
        Launch();
        Script<Main_button_1>().rate();
        // The dialog copy is parented to the Canvas object rather than left at the scene root.
        Assert.Same(GameObject.Find("Canvas"), GameObject.Find("fon_rate(Clone)").parent);
    }

    [Fact]
    public void EscapeClosesTheOpenRatingDialogThenQuits()
    {
        Launch();
        Script<Main_button_1>().rate();
        PressEscape();
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
        // The first Escape only closes the dialog; the second, with no dialog up, sets the host's
        // quit flag.
        Assert.False(Host.quit);
        PressEscape();
        Assert.True(Host.quit);
    }

    [Fact]
    public void BackgroundFlashCyclesOneStepEach()
    {
        Launch();
        var sprites = new string[4];
        // Four frames give three distinct sprites with the fourth equal to the first, so the flash
        // cycles through three sprites, one per frame.
        for (int i = 0; i < 4; i++)
        {
            Host.Frame();
            sprites[i] = On<Image>("fon_electric").sprite.name;
        }
        Assert.Equal(sprites[0], sprites[3]);
        Assert.Equal(3, new System.Collections.Generic.HashSet<string>(sprites).Count);
    }

    [Fact]
    public void LowStarsShowTheFeedbackForm()
    {
        OpenRatingDialog();
        // Three stars count as low: the second window and every part of the feedback form become
        // visible.
        Script<rate_script>().star_3();
        Assert.True(On<Image>("window_rate_2").enabled);
        Assert.True(On<Text>("text_intro").enabled);
        Assert.True(On<Text>("text_enter").enabled);
        Assert.True(On<Text>("Text_send").enabled);
        Assert.True(On<InputField>("InputField").enabled);
        Assert.True(On<Image>("send").enabled);
    }

    [Theory]
    [InlineData("en-US", "Toast: Thanks for your feedback.")]
    [InlineData("ru-RU", "Toast: Спасибо за отзыв.")]
    public void SendThanksAndClosesTheDialogASecondLater(string culture, string toast)
    {
        // The thanks toast follows the UI culture set before launch.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        OpenRatingDialog();
        Script<rate_script>().star_1();
        Script<rate_script>().send();
        // The send sound starts at once, while the toast and the closing wait a full second.
        Assert.True(Script<rate_script>().Send_audio.isPlaying);
        Host.Wait(0.9f);
        Assert.DoesNotContain(toast, log.ToString());
        Host.Wait(0.1f);
        Assert.Contains(toast, log.ToString());
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
    }

    [Fact]
    public void HighStarsOpenThisAppsStorePage()
    {
        OpenRatingDialog();
        // Four or five stars store rate_on as 0 so the prompt is not offered again, open this
        // app's store page and close the dialog after a frame.
        Script<rate_script>().star_45();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("rate_on", 1));
        Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=" + Application.identifier, log.ToString());
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
    }

    [Fact]
    public void CancelClosesTheDialogForGood()
    {
        OpenRatingDialog();
        // Cancel also stores rate_on as 0, so the prompt counts as answered and is not offered
        // again.
        Script<rate_script>().cancel();
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("rate_on", 1));
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
    }
}
