// Stand-ins for the phone plugins and services the game calls: the Android camera/gallery,
// native utility and share plugin, Google Analytics, and the publisher's SDK (namespace Sw:
// interstitial ads and the "more games" page). There is no phone here: each prints what it was
// asked; AndroidCamera.SaveImageToGallery really writes the PNG into a Gallery folder under
// Application.persistentDataPath. Instances are plain objects made on first use.
using System.IO;
using UnityEngine;

public class AndroidCamera
{
    static AndroidCamera _instance;

    public static AndroidCamera Instance
    {
        get
        {
            if (_instance == null) _instance = new AndroidCamera();
            return _instance;
        }
    }

    AndroidCamera() { }

    /// <summary>The folder standing in for the phone's gallery.</summary>
    static string GalleryPath
    {
        get { return Path.Combine(Application.persistentDataPath, "Gallery"); }
    }

    /// <summary>Writes &lt;name&gt;.png (the texture's PNG) into the gallery folder.</summary>
    public void SaveImageToGallery(Texture2D texture, string name)
    {
        Directory.CreateDirectory(GalleryPath);
        string path = Path.Combine(GalleryPath, name + ".png");
        File.WriteAllBytes(path, texture.EncodeToPNG());
        Debug.Log("AndroidCamera: saved image to gallery " + path);
    }

    /// <summary>Would open the phone's picker; no image comes back here.</summary>
    public void GetImageFromGallery()
    {
        Debug.Log("AndroidCamera: GetImageFromGallery (no gallery picker here)");
    }
}

public class AndroidNativeUtility
{
    static AndroidNativeUtility _instance;

    public static AndroidNativeUtility Instance
    {
        get
        {
            if (_instance == null) _instance = new AndroidNativeUtility();
            return _instance;
        }
    }

    AndroidNativeUtility() { }

    public void RunPackage(string packageName)
    {
        Debug.Log("AndroidNativeUtility: RunPackage " + packageName);
    }
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
    {
        Debug.Log("AndroidSocialGate: share \"" + caption + "\" \"" + message + "\" with " + (texture == null ? "no image" : "image " + texture.width + "x" + texture.height)
            + " to package \"" + packageNamePattern + "\"");
    }
}

public class GoogleAnalyticsV4
{
    static GoogleAnalyticsV4 _instance;

    public static GoogleAnalyticsV4 instance
    {
        get
        {
            if (_instance == null) _instance = new GoogleAnalyticsV4();
            return _instance;
        }
    }

    GoogleAnalyticsV4() { }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Debug.Log("GoogleAnalyticsV4: event " + eventCategory + " / " + eventAction + " / \"" + eventLabel + "\" / " + value);
    }
}

namespace Sw
{
    /// <summary>The publisher's ad service; it shows no ad here.</summary>
    public class SDKManager
    {
        public enum InterstitialAdsType
        {
            InterstitialHouseAd
        }

        static SDKManager _instance;

        public static SDKManager Instance()
        {
            if (_instance == null) _instance = new SDKManager();
            return _instance;
        }

        SDKManager() { }

        public void ShowInterstitialAds(InterstitialAdsType type)
        {
            Debug.Log("SDKManager: ShowInterstitialAds " + type + " (no ad shown)");
        }
    }

    public static class MoreGameButton
    {
        public static void OpenMoreGames()
        {
            Debug.Log("MoreGameButton: OpenMoreGames");
        }
    }
}
