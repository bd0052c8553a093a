using System;

public class AdsSeldatra : IAdsPlatform
{
    public void ShowInterstitial(Action onFailed)
    {
        SeldatraInterstitial.onInterstitialLoadFiled = onFailed;
        SeldatraInterstitial.CreateInterstitial();
    }
}
