using System;

/// <summary>
/// An ad network that shows an interstitial.
/// </summary>
public interface IAdsPlatform
{
    /// <summary>
    /// Shows an interstitial; onFailed runs when there is none to show.
    /// </summary>
    void ShowInterstitial(Action onFailed);
}
