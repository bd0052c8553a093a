using System;

public class AdsApplovin : IAdsPlatform
{
    public void ShowInterstitial(Action onFailed)
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
            onFailed();
        }
    }
}
