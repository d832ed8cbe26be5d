// Stand-ins for the outside plug-ins the scripts name, none of which is on these machines: Unity Ads,
// Firebase Analytics, the NatCam camera plug-in, Google Mobile Ads' event types, the ad-icon network
// and the phone's toast. Each does its plain job here, or prints what the phone would show.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>No ad network is here: no ad is ever ready unless a test's own call makes one ready.</summary>
    public static class Advertisement
    {
        static ShowResult? readyAd;
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady() => readyAd != null;

        /// <summary>For tests only: the next video is ready and ends with result.</summary>
        public static void SetReadyForTest(ShowResult? result) => readyAd = result;

        public static void Show(string placementId, ShowOptions options)
        {
            var result = readyAd ?? ShowResult.Failed;
            readyAd = null;
            options.resultCallback?.Invoke(result);
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>No analytics server is here: each event is printed.</summary>
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Console.WriteLine("Analytics: " + name);

        public static void LogEvent(string name, string parameterName, string parameterValue) =>
            Console.WriteLine($"Analytics: {name} {parameterName}={parameterValue}");
    }
}

namespace NatCamU.Core
{
    /// <summary>The phone's camera; its torch holds its Switch state.</summary>
    public static class NatCam
    {
        public static readonly DeviceCamera Camera = new DeviceCamera();
    }

    public class DeviceCamera
    {
        public Switch TorchMode { get; set; }
    }
}

namespace NatCamU.Core.Utilities
{
    /// <summary>Documentation tags of the camera plug-in's types; they carry nothing here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CoreDoc : Attribute
    {
        public CoreDoc(int descriptionKey) { }
        public CoreDoc(int descriptionKey, int exampleKey) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class ExtDoc : Attribute
    {
        public ExtDoc(int descriptionKey) { }
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>The types the Google Mobile Ads plug-in files name, nothing more.</summary>
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

/// <summary>The ad-icon network: it shows nothing here.</summary>
public static class NorvaRixAdsIcon
{
    public static void Show() { }
}

/// <summary>The phone's toast: the text is printed.</summary>
public class ToastMessageScript : MonoBehaviour
{
    public void showToastOnUiThread(string toastString) => Console.WriteLine("Toast: " + toastString);
}
