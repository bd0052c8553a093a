// Stand-ins for the AppLovin and Chartboost SDKs (ad services): they have no ad to show.
public static class AppLovin
{
	public static bool HasPreloadedInterstitial() { return false; }
	public static void ShowInterstitial() { }
}

public static class Chartboost
{
	public static bool hasInterstitial(string location) { return false; }
	public static void showInterstitial(string location) { }
}
