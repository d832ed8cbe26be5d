using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LogoScreenOpensTheStartScreenOneSecondLater()
    {
        Host.Boot();
        Host.Wait(0.9f);
        Assert.NotNull(GameObject.Find("LogoScreen1Canvas"));
        Host.Wait(0.1f);
        Assert.Contains("Scene loaded: Start_Screen", log.ToString());
        Assert.NotNull(GameObject.Find("StartScreenCanvas"));
        Assert.Equal(120, Application.targetFrameRate);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void LocalizedLabelsShowTheirKeysText()
    {
        Launch();
        Assert.Equal("START", Label("Start").text);
    }
}
