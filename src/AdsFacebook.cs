using System;

public class AdsFacebook : IAdsPlatform
{
    /// <summary>
    /// The app's own Facebook placement id; these files do not hold it.
    /// </summary>
    public const string PLACEMENT_ID = "";

    public void ShowInterstitial(Action onFailed)
    {
        FacebookAdsController.OnInterstitialFiledLoaded = onFailed;
        FacebookAdsController.Init(PLACEMENT_ID);
    }
}
