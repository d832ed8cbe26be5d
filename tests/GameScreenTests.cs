/*
 * Drives the game screen through the simulated host and checks what its buttons, slider and timed
 * effects leave in the scene, the torch, the sounds and the saved settings. Each test picks an
 * item by setting a static choose_object_ field on Initializer and opening Game_Screen. It then
 * calls Game_buttons handlers directly and moves time on with Host.Frame (one 0.02 s frame) or
 * Host.Wait (seconds rounded to whole frames). Advertisement.SetReadyForTest makes the next Show
 * report a chosen result at once, with no wait.
 */
using NatCamU.Core;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GameScreenTests : GameTest
{
    static Game_buttons Buttons => Script<Game_buttons>();
    static Switch Torch => NatCam.Camera.TorchMode;
    static string Readout => On<Text>("Text_indicate").text;
    /// <summary>
    /// Game_Screen's Reclama holds five AudioSources, and sources 1 to 3 start disabled; Sounds[1]
    /// is the one a hold enables and a release disables.
    /// </summary>
    static AudioSource[] Sounds => GameObject.Find("Reclama").GetComponents<AudioSource>();

    /// <summary>
    /// The field is looked up by name, so an item number with no matching choose_object_ field
    /// makes GetField return null and SetValue throw a NullReferenceException.
    /// </summary>
    void Play(int item)
    {
        typeof(Initializer).GetField("choose_object_" + item).SetValue(null, true);
        Open("Game_Screen");
    }

    /// <summary>
    /// The stub Slider's value is a bare field with no change event, so one frame is run for
    /// FixedUpdate, Update and LateUpdate to read the new value.
    /// </summary>
    static void Drag(float value)
    {
        On<Slider>("Slider").value = value;
        Host.Frame();
    }

    /// <summary>
    /// Holding for 2.2 s, that is 110 frames, must end at 10000 W; the indicator also starts turned
    /// 90° about z for this item.
    /// </summary>
    [Fact]
    public void ItemThreeHasTheHighestCapAndItsOwnArt()
    {
        Play(3);
        Assert.Equal(90f, GameObject.Find("indicate").transform.localEulerAngles.z);
        Assert.False(On<Image>("Shoker").enabled);
        Assert.True(On<Image>("Shoker_3").enabled);
        Buttons.on_off_shoker_push_down();
        Host.Wait(2.2f);
        Assert.Equal("10000 W", Readout);
    }

    /// <summary>
    /// choose_object_2 is cleared before Play(5) so that only item 5's field is set when the scene
    /// opens again.
    /// </summary>
    [Fact]
    public void ItemsTwoAndFiveShowTheirArt()
    {
        Play(2);
        Assert.Equal("2", On<Image>("Shoker").sprite.name);
        Initializer.choose_object_2 = false;
        Play(5);
        Assert.True(On<Image>("shok_bullet").enabled);
        Assert.True(On<RawImage>("Camera").enabled);
        Assert.Equal("taser2", On<Image>("Shoker_4_5").sprite.name);
    }

    /// <summary>
    /// The unlock flags are saved as the string "True" before the scene opens; colour 2 has no
    /// saved flag and keeps its lock.
    /// </summary>
    [Fact]
    public void LocksOfUnlockedColoursAndVolumeAreHidden()
    {
        PlayerPrefs.SetString("unlock_color_3", "True");
        PlayerPrefs.SetString("unlock_volume", "True");
        Play(1);
        Assert.False(On<Image>("lock_color_3").enabled);
        Assert.False(On<Image>("lock_volume").enabled);
        Assert.True(On<Image>("lock_color_2").enabled);
    }

    /// <summary>
    /// After 70 frames (1.4 s) the bar is still out, and after 75 frames (1.5 s) it has retracted;
    /// on a second opening it stays out for a full 100 frames.
    /// </summary>
    [Fact]
    public void BarRetractsOnlyOnTheFirstVisit()
    {
        Play(1);
        Host.Wait(1.4f);
        Assert.True(On<Animator>("bar").GetBool("access"));
        Host.Wait(0.1f);
        Assert.False(On<Animator>("bar").GetBool("access"));
        Play(1);
        Host.Wait(2);
        Assert.True(On<Animator>("bar").GetBool("access"));
    }

    /// <summary>
    /// Traced readout: five frames of holding give 500 W, so it climbs 100 W a frame up to 1000 W;
    /// after release it falls 250 W a frame, 1000 to 750 in one frame and to 0 within ten more.
    /// </summary>
    [Fact]
    public void HoldingStrobesTheTorchAndClimbsTheReadoutReleaseStopsIt()
    {
        Play(1);
        Buttons.on_off_shoker_push_down();
        Assert.Equal(Switch.On, Torch);
        Assert.True(Buttons.shok_pack.GetComponent<Animator>().enabled);
        Assert.True(Sounds[1].enabled);
        Host.Wait(0.1f);
        Assert.Equal(Switch.Off, Torch);
        Assert.Equal("500 W", Readout);
        // BackGround_2 must change between two frames in a row while the button is held, whatever
        // state it starts in.
        var flicker = On<Image>("BackGround_2").enabled;
        Host.Frame();
        Assert.NotEqual(flicker, On<Image>("BackGround_2").enabled);
        Host.Wait(0.1f);
        Assert.Equal(Switch.On, Torch);
        Host.Wait(1);
        Assert.Equal("1000 W", Readout);

        Buttons.on_off_shoker_push_up();
        Assert.False(Buttons.shok_pack.GetComponent<Animator>().enabled);
        Assert.False(Sounds[1].enabled);
        Assert.All(GameObject.FindGameObjectsWithTag("shok_1"), flash => Assert.False(flash.GetComponent<Image>().enabled));
        Host.Frame();
        Assert.Equal("750 W", Readout);
        Host.Wait(0.2f);
        Assert.Equal("0 W", Readout);
        Assert.Equal(Switch.Off, Torch);

        // A short hold released between two multiples of 250 stops at 0 W, never below.
        Buttons.on_off_shoker_push_down();
        // Wait(0.06) rounds to three frames, giving 300 W; one 250 W step leaves 50 W, and the
        // next frame must clamp at 0.
        Host.Wait(0.06f);
        Assert.Equal("300 W", Readout);
        Buttons.on_off_shoker_push_up();
        Host.Frame();
        Assert.Equal("50 W", Readout);
        Host.Frame();
        Assert.Equal("0 W", Readout);
    }

    [Fact]
    public void ShotTogglesTheTorchOnceThenThreeTimesAfterHalfASecond()
    {
        Play(4);
        Buttons.on_off_shoker_push_down();
        Assert.True(Sounds[4].isPlaying);
        Assert.True(On<Animator>("shok_bullet_pack").GetBool("shoot"));
        var vibrations = Handheld.vibrations;
        Assert.Equal(Switch.On, Torch);
        // Wait(0.48) is 24 frames; the first toggle falls at frame 25 (0.5 s), and each later
        // sample is five frames after the one before.
        Host.Wait(0.48f);
        Assert.Equal(Switch.On, Torch);
        var torch = new Switch[4];
        for (int i = 0; i < 4; i++)
        {
            Host.Wait(i == 0 ? 0.02f : 0.1f);
            torch[i] = Torch;
        }
        Assert.Equal(new[] { Switch.Off, Switch.On, Switch.Off, Switch.Off }, torch);
        Assert.Equal(vibrations + 3, Handheld.vibrations);
        Buttons.on_off_shoker_push_up();
        Assert.False(On<Animator>("shok_bullet_pack").GetBool("shoot"));
    }

    [Fact]
    public void ColourOneAppliesItsSpritesPerItem()
    {
        Play(1);
        Buttons.color_1();
        // FindGameObjectsWithTag returns objects in scene-tree order, so position i holds shok_2
        // (i+1) as Scenes built it.
        Assert.Equal(new[] { "flash1-3", "flash1-2", "flash1-1", "flash1-2", "flash1-3" },
            System.Array.ConvertAll(GameObject.FindGameObjectsWithTag("shok_2"), flash => flash.GetComponent<Image>().sprite.name));
        // The chosen colour button shrinks to 0.8, while a button that is not chosen keeps the
        // Transform default of 1.
        Assert.Equal(0.8f, GameObject.Find("color_1").transform.localScale.x);
        Initializer.choose_object_1 = false;
        Play(4);
        Buttons.color_1();
        Assert.Equal("flash1", On<Image>("shok_bullet").sprite.name);
        Assert.All(GameObject.FindGameObjectsWithTag("shok_3"), flash => Assert.Equal("flash1-1", flash.GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void LockedColourOpensThePanelUnlockedOneApplies()
    {
        PlayerPrefs.SetString("unlock_color_5", "True");
        Play(2);
        Buttons.color_3();
        Assert.True(Buttons.ADV.activeSelf);
        // A locked colour only opens the panel; its button keeps scale 1.
        Assert.Equal(1f, GameObject.Find("color_3").transform.localScale.x);
        Buttons.No();
        Buttons.color_5();
        Assert.False(Buttons.ADV.activeSelf);
        // Index 2 is shok_1 (3), the third of the five flashes under shok_pack.
        Assert.Equal("flash5-1", GameObject.FindGameObjectsWithTag("shok_1")[2].GetComponent<Image>().sprite.name);
        Assert.Equal(0.8f, GameObject.Find("color_5").transform.localScale.x);
    }

    [Fact]
    public void VolumeFollowsTheSliderAndALockedOnePromptsOnce()
    {
        Play(3);
        Drag(0.4f);
        Assert.Equal(0.5f, Sounds[3].volume, 3);
        // 0.4 gave volume 0.5 to three decimal places; 0.7 must open the panel and push the slider
        // back to 0.1, the value the scene starts it at.
        Drag(0.7f);
        Assert.True(Buttons.ADV.activeSelf);
        Assert.Equal(0.1f, On<Slider>("Slider").value);
        // The panel is hidden with SetActive(false) rather than No, and dragging again must then
        // leave it closed; only after No does the same drag open it again.
        Buttons.ADV.SetActive(false);
        Drag(0.7f);
        Assert.False(Buttons.ADV.activeSelf);
        Buttons.No();
        Drag(0.7f);
        Assert.True(Buttons.ADV.activeSelf);
    }

    /// <summary>
    /// With no SetReadyForTest call, IsReady stays false; Yes must show the loading toast and leave
    /// the panel open.
    /// </summary>
    [Fact]
    public void YesWithNoAdReadyShowsTheLoadingToast()
    {
        Play(1);
        Buttons.color_2();
        Buttons.Yes();
        Assert.Contains("Toast: Advertising is loading...", log.ToString());
        Assert.True(Buttons.ADV.activeSelf);
    }

    [Fact]
    public void FinishedVideoUnlocksAndSaves()
    {
        Play(1);
        Buttons.color_4();
        Advertisement.SetReadyForTest(ShowResult.Finished);
        Buttons.Yes();
        Assert.True(Initializer.unlock_color_4);
        Assert.Equal("True", PlayerPrefs.GetString("unlock_color_4"));
        Assert.False(On<Image>("lock_color_4").enabled);
        Assert.False(Buttons.ADV.activeSelf);

        Drag(0.8f);
        // Show clears the ready result after one use, so Finished must be set again before the
        // second Yes.
        Advertisement.SetReadyForTest(ShowResult.Finished);
        Buttons.Yes();
        Assert.True(Initializer.unlock_volume);
        Assert.Equal("True", PlayerPrefs.GetString("unlock_volume"));
        Assert.False(On<Image>("lock_volume").enabled);
    }

    /// <summary>
    /// Skipped and Failed both reach the result callback, yet nothing may be unlocked, no key may
    /// be written and the panel must stay open.
    /// </summary>
    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void SkippedOrFailedVideoChangesNothing(ShowResult result)
    {
        Play(1);
        Buttons.color_2();
        Advertisement.SetReadyForTest(result);
        Buttons.Yes();
        Assert.False(Initializer.unlock_color_2);
        Assert.False(PlayerPrefs.HasKey("unlock_color_2"));
        Assert.True(Buttons.ADV.activeSelf);
    }

    /// <summary>
    /// The first Escape with the panel open only closes it; the second leaves for the selection
    /// screen, where Select_button_1 is then found.
    /// </summary>
    [Fact]
    public void BarButtonSlidesTheBarEscapeClosesThePanelThenGoesBack()
    {
        Play(1);
        Buttons.on_off_bar();
        Assert.False(On<Animator>("bar").GetBool("access"));
        Buttons.on_off_bar();
        Assert.True(On<Animator>("bar").GetBool("access"));
        Buttons.color_2();
        PressEscape();
        Assert.False(Buttons.ADV.activeSelf);
        PressEscape();
        Assert.NotNull(Script<Select_button_1>());
    }
}
