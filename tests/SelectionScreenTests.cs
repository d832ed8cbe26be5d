using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SelectionScreenTests : GameTest
{
    /// <summary>
    /// Looked up afresh on each use, since the screen's scripts are new objects after every scene
    /// load.
    /// </summary>
    static Select_button_1 Buttons => Script<Select_button_1>();

    static void Scroll(float value)
    {
        // Setting the value and then running a frame lets the screen's update react, which can
        // drop a pick that is no longer in view.
        On<Scrollbar>("Scrollbar Horizontal").value = value;
        Host.Frame();
    }

    [Fact]
    public void PickingAnItemMarksItAndShowsNext()
    {
        Open("Selection_Screen");
        Buttons.object_1();
        Host.Frame();
        Assert.True(Initializer.choose_object_1);
        // A picked item shrinks to 0.9 scale while the others stay at 1.
        Assert.Equal(0.9f, GameObject.Find("object_1").transform.localScale.x);
        Assert.Equal(1f, GameObject.Find("object_3").transform.localScale.x);
        Assert.True(On<Image>("Next").enabled);

        // Item 4 is tapped only after scrolling toward it; picking it clears item 1's flag and
        // restores item 1's scale.
        Scroll(0.6f);
        Buttons.object_4();
        Host.Frame();
        Assert.True(Initializer.choose_object_4);
        Assert.False(Initializer.choose_object_1);
        Assert.Equal(1f, GameObject.Find("object_1").transform.localScale.x);
    }

    [Fact]
    public void UnlockedItemFiveIsPickedAndStartHidesItsLock()
    {
        // A stored unlock hides lock_5 as soon as the screen opens, while item 2 keeps its lock.
        PlayerPrefs.SetString("unlock_object_5", "True");
        Open("Selection_Screen");
        Assert.False(On<Image>("lock_5").enabled);
        Assert.True(On<Image>("lock_2").enabled);
        Scroll(0.9f);
        Buttons.object_5();
        Host.Frame();
        Assert.True(Initializer.choose_object_5);
        Assert.True(On<Image>("Next").enabled);
    }

    [Fact]
    public void LockedItemOpensTheUnlockDialogInsteadOfBeingPicked()
    {
        Open("Selection_Screen");
        Buttons.object_1();
        // Tapping the locked item 2 opens the ADV dialog without setting its pick, and Next stays
        // hidden.
        Buttons.object_2();
        Assert.False(Initializer.choose_object_2);
        Assert.False(On<Image>("Next").enabled);
        Assert.True(Buttons.ADV.activeSelf);
    }

    [Fact]
    public void YesWithNoAdReadyShowsTheLoadingToast()
    {
        Open("Selection_Screen");
        Buttons.object_5();
        // No ad is ready after the base setup, so Yes only shows a toast and leaves the dialog
        // open with the item locked.
        Buttons.Yes();
        Assert.Contains("Toast: Advertising is loading...", log.ToString());
        Assert.True(Buttons.ADV.activeSelf);
        Assert.False(Initializer.unlock_object_5);
    }

    // Taps item 2 or 5 and reads its flag, so one test covers both unlock branches.
    static void Tap(int item) => typeof(Select_button_1).GetMethod("object_" + item).Invoke(Buttons, null);
    /// <summary>
    /// Reads the public static field by name, so Unlocked(2) gives Initializer.unlock_object_2.
    /// </summary>
    static bool Unlocked(int item) => (bool)typeof(Initializer).GetField("unlock_object_" + item).GetValue(null);

    /// <summary>
    /// Finished and Skipped both count as watched: the flag is set, the string True is stored, the
    /// lock image is hidden and the dialog closes.
    /// </summary>
    [Theory]
    [InlineData(2, ShowResult.Finished)]
    [InlineData(2, ShowResult.Skipped)]
    [InlineData(5, ShowResult.Finished)]
    [InlineData(5, ShowResult.Skipped)]
    public void WatchedVideoUnlocksTheItem(int item, ShowResult result)
    {
        Open("Selection_Screen");
        Tap(item);
        Advertisement.SetReadyForTest(result);
        Buttons.Yes();
        Assert.True(Unlocked(item));
        Assert.Equal("True", PlayerPrefs.GetString("unlock_object_" + item));
        Assert.False(On<Image>("lock_" + item).enabled);
        Assert.False(Buttons.ADV.activeSelf);
        // 7 - item names the other lockable item (2 gives 5, 5 gives 2), which must stay locked,
        // so Yes unlocks only the item that was tapped.
        Assert.False(Unlocked(7 - item));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(5)]
    public void FailedVideoChangesNothing(int item)
    {
        Open("Selection_Screen");
        Tap(item);
        // A failed show leaves the flag and its stored False unchanged and keeps the dialog open.
        Advertisement.SetReadyForTest(ShowResult.Failed);
        Buttons.Yes();
        Assert.False(Unlocked(item));
        Assert.Equal("False", PlayerPrefs.GetString("unlock_object_" + item));
        Assert.True(Buttons.ADV.activeSelf);
    }

    [Fact]
    public void NoAndEscapeCloseTheDialogThenEscapeGoesBack()
    {
        Open("Selection_Screen");
        Buttons.object_2();
        Buttons.No();
        Assert.False(Buttons.ADV.activeSelf);
        // Escape closes an open dialog first; only a second press, with no dialog up, leaves for
        // the start screen.
        Buttons.object_5();
        PressEscape();
        Assert.False(Buttons.ADV.activeSelf);
        PressEscape();
        Assert.NotNull(GameObject.Find("StartScreenCanvas"));
    }

    [Fact]
    public void NextOpensTheGameAndBackTheStartScreen()
    {
        Open("Selection_Screen");
        Buttons.Next();
        Host.Frame();
        Assert.NotNull(Script<Game_buttons>());
        // Returns through ADS, then OnBack loads the start screen, recognized by its Main_button_1
        // script.
        Script<ADS>().Show("Selection_Screen");
        Host.Frame();
        Buttons.OnBack();
        Host.Frame();
        Assert.NotNull(Script<Main_button_1>());
    }

    [Fact]
    public void ScrollingDropsAPickOutsideItsBand()
    {
        Open("Selection_Screen");
        Buttons.object_1();
        // At 0.5 item 1 falls outside its band, which clears its pick and hides Next until item 3,
        // now in view, is picked.
        Scroll(0.5f);
        Assert.False(Initializer.choose_object_1);
        Assert.False(On<Image>("Next").enabled);
        Buttons.object_3();
        Host.Frame();
        Assert.True(Initializer.choose_object_3);
        Assert.True(On<Image>("Next").enabled);
    }

    [Fact]
    public void SwipeHintGoesOneSecondAfterTheFirstScroll()
    {
        Open("Selection_Screen");
        // The swipe hint stays up while nothing is scrolled; its one-second countdown starts only
        // at the first scroll.
        Host.Wait(2);
        Assert.NotNull(GameObject.Find("tutor_swipe"));
        Scroll(0.3f);
        Host.Wait(0.9f);
        Assert.NotNull(GameObject.Find("tutor_swipe"));
        Host.Wait(0.1f);
        Assert.Null(GameObject.Find("tutor_swipe"));
    }

    [Fact]
    public void RatingPromptOpensAfterAGameVisitUnlessAnswered()
    {
        Open("Selection_Screen");
        // No rating prompt appears on the first visit; it appears on coming back from the game
        // screen.
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
        Script<ADS>().Show("Game_Screen");
        Host.Frame();
        Script<ADS>().Show("Selection_Screen");
        Host.Frame();
        Assert.NotNull(GameObject.Find("fon_rate(Clone)"));

        // A rate_on of 0 marks the prompt as answered, so the same round trip no longer opens it.
        PlayerPrefs.SetInt("rate_on", 0);
        Script<ADS>().Show("Game_Screen");
        Host.Frame();
        Script<ADS>().Show("Selection_Screen");
        Host.Frame();
        Assert.Null(GameObject.Find("fon_rate(Clone)"));
    }
}
