// Stand-in for the ad plug-in's static AdShow class (its enums are in the game's AdShow.cs). An ad
// service is not rebuilt: no content is ever ready, shown and hidden content is logged, nothing is
// shown after RemoveAds, and the Open* calls open the page's address through Application.OpenURL.
using UnityEngine;

public static class AdShow
{
    internal static bool adsRemoved;

    public static bool IsContentReady(string contentName)
    {
        return false;
    }

    public static void ShowContent(string contentName)
    {
        if (!adsRemoved) Debug.Log("AdShow: show " + contentName);
    }

    public static void HideContent(string contentName)
    {
        Debug.Log("AdShow: hide " + contentName);
    }

    public static void RemoveAds()
    {
        adsRemoved = true;
        Debug.Log("AdShow: ads removed");
    }

    public static void ShowMessage(string title, string message)
    {
        Debug.Log("[message] " + title + ": " + message);
    }

    public static void OpenStore(string appId)
    {
        Application.OpenURL("market://details?id=" + appId);
    }

    public static void OpenDeveloperPage(string developer)
    {
        Application.OpenURL("market://search?q=pub:" + developer);
    }

    public static void OpenFacebookPage(string pageId)
    {
        Application.OpenURL("https://www.facebook.com/" + pageId);
    }

    public static void OpenTwitterPage(string handle)
    {
        Application.OpenURL("https://twitter.com/" + handle);
    }
}
