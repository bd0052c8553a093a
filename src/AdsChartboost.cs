using System;

public class AdsChartboost : IAdsPlatform
{
    public void ShowInterstitial(Action onFailed)
    {
        if (Chartboost.hasInterstitial("Default"))
        {
            Chartboost.showInterstitial("Default");
        }
        else
        {
            onFailed();
        }
    }
}
