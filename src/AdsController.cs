using System.Collections.Generic;

/// <summary>
/// Shows the launch interstitial: the first listed platform tries, and each one that fails hands on
/// to the next.
/// </summary>
public static class AdsController
{
    public static void Init()
    {
        GameSettings settings = GameServer.current.settings;
        if (settings.ad_show_after_launch)
        {
            ShowInterstitial(settings.ad_platforms, 0);
        }
    }

    static void ShowInterstitial(List<IAdsPlatform> platforms, int index)
    {
        if (index < platforms.Count)
        {
            platforms[index].ShowInterstitial(() => ShowInterstitial(platforms, index + 1));
        }
    }
}
