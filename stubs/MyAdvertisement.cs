// Stand-in for the ad service: no ad network is reached and no ad runs here.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class MyAdvertisement
{
    public static void ShowFullNormal() => Engine.Write("ad: a full-screen ad would show here");

    public static bool isAd() => false;

    public static void ExitGame() => Application.Quit();
}
