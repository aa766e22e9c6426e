// Stand-in for the ad network's wrapper (not the network's code): no ad is ever shown or ready here.
using UnityEngine;

public class MyAdvertisement
{
    public static void ShowFullNormal()
    {
        Debug.Log("ad: a full-screen ad would show here");
    }

    // No exit ad is ready, so the menu opens its own exit panel.
    public static bool isAd()
    {
        return false;
    }

    public static void ExitGame()
    {
        Application.Quit();
    }
}
