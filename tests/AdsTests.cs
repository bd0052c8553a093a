/*
 * Tests the ad settings and the launch ad chain against the stub server. Parsing the settings
 * picks ad platforms from a JSON list. A launch with ad_show_after_launch set tries the listed
 * platforms in order until one shows. The constructor counts interstitial show and close callbacks
 * in instance fields and clears the Facebook controller's static instance, so each test starts
 * without one. Banner finds the live interstitial, and Launch configures a new GameServer and runs
 * the engine briefly while capturing everything printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	int shown, closed, failed;

	public AdsTests()
	{
		SeldatraInterstitial.onInterstitialShow = () => shown++;
		SeldatraInterstitial.onInterstitialClosed = () => closed++;
		FacebookAdsController.instance = null;
	}

	static SeldatraInterstitial Banner()
	{
		// The predicate b => b uses Unity's bool conversion, so destroyed interstitials are
		// skipped. Null means none is live, and two live ones would make SingleOrDefault throw.
		return Engine.behaviours.OfType<SeldatraInterstitial>().SingleOrDefault(b => b);
	}

	static string Launch(string domain, string platforms)
	{
		// The platforms text is spliced in as raw JSON, so callers must pass an array literal.
		Server(domain).settings.ParseSettings(new JSON("{\"ad_show_after_launch\":true,\"ad_platforms\":" + platforms + "}"));
		// The returned text includes the stub server's request log, because the server writes to
		// standard error and Printed redirects it.
		return Printed(() => Engine.Run(0.1f));
	}

	[Fact]
	public void ParseSettingsListsThePlatformsAndReadsTheFlags()
	{
		GameSettings settings = Server("http://127.0.0.1:9/").settings;
		settings.ParseSettings(new JSON("{\"ad_show_in_lobby\":1,\"ad_show_before_exit\":true,\"update_url\":\"u\",\"ad_platforms\":[\"applovin\",\"chartboost\",\"facebook\",\"seldatra\",\"other\"]}"));
		// The unknown "other" entry is dropped, and the known ones keep their list order.
		Assert.Equal(new[] { typeof(AdsApplovin), typeof(AdsChartboost), typeof(AdsFacebook), typeof(AdsSeldatra) }, settings.ad_platforms.Select(p => p.GetType()));
		// A flag missing from the JSON reads as false, and 1 counts as true just as true does.
		Assert.False(settings.ad_show_after_launch);
		Assert.True(settings.ad_show_in_lobby && settings.ad_show_before_exit);
		Assert.Equal("u", settings.update_url);
		// Without ad_show_after_launch, running the engine creates neither a Facebook controller
		// nor a banner.
		Engine.Run(0.1f);
		Assert.Null(FacebookAdsController.instance);
		Assert.Null(Banner());
	}

	[Fact]
	public void LaunchFallsThroughToTheBannerAndItsClickOpensTheUrl()
	{
		string domain = StubServer.Start(0, StubServer.data);
		// Applovin comes first, but the stub still receives the banner request with body
		// os=Android, so the chain fell through to seldatra.
		Assert.Contains("POST /ad/get_banner os=Android", Launch(domain, "[\"applovin\",\"seldatra\"]"));
		SpriteRenderer[] sprites = Banner().gameObject.GetComponentsInChildren<SpriteRenderer>();
		// The banner has two sprites, and the second is drawn above the first.
		Assert.Equal(new[] { 40, 41 }, sprites.Select(s => s.sortingOrder));
		Assert.Equal(new[] { 320, 32 }, sprites.Select(s => s.sprite.texture.width));
		Assert.Equal(1, shown);
		// The stub's JSON has "{address}" replaced by the server's address, so the click opens
		// domain + "promo". It also closes the banner, which counts as one close.
		Assert.Contains("OpenURL " + domain + "promo", Printed(() => sprites[0].GetComponent<UIButton>().Click()));
		Assert.Null(Banner());
		Assert.Equal(1, closed);
	}

	[Fact]
	public void CloseButtonAndBackKeyCloseTheBanner()
	{
		string domain = StubServer.Start(0, StubServer.data);
		Launch(domain, "[\"seldatra\"]");
		// Button 1 closes the banner without opening anything, while button 0 is the clickable
		// banner.
		Banner().gameObject.GetComponentsInChildren<UIButton>()[1].Click();
		Assert.Null(Banner());
		Launch(domain, "[\"seldatra\"]");
		Engine.PressKey(KeyCode.Escape);
		// The Escape press is only handled once a frame runs.
		Engine.Frame();
		Assert.Null(Banner());
		Assert.Equal(2, closed);
	}

	[Fact]
	public void MissingAdFailedRequestAndFailedBannerEachHandOn()
	{
		// These are three failure kinds: an answer with no ad, an address that can't be fetched,
		// and a banner URL the stub answers with 404.
		string noAd = StubServer.Start(0, Folder("ad_get_banner.json", "{}"));
		string noImage = StubServer.Start(0, Folder("ad_get_banner.json", "{\"ad\":{\"banner_url\":\"{address}none.png\"}}"));
		foreach (string domain in new[] { noAd, "file:///nowhere/", noImage })
		{
			Launch(domain, "[\"seldatra\",\"facebook\"]");
			Assert.Null(Banner());
			Assert.NotNull(FacebookAdsController.instance);
			// Clearing the instance makes the next NotNull check prove that a fresh controller was
			// made.
			FacebookAdsController.instance = null;
		}
		Assert.Equal(0, shown);
	}

	[Fact]
	public void FacebookAdCallbacksCallTheirActionsAndAnErrorHandsOn()
	{
		// Init creates a game object named after the class that holds the placement id.
		FacebookAdsController.Init("id");
		Assert.Equal("id", FacebookAdsController.instance.FB_PLACEMENT_ID);
		Assert.Equal("FacebookAdsController", FacebookAdsController.instance.name);

		Launch(StubServer.Start(0, StubServer.data), "[\"facebook\",\"seldatra\"]");
		GameObject ads = FacebookAdsController.instance.gameObject;
		string calls = "";
		FacebookAdsController.OnInterstitialLoaded = () => calls += "loaded ";
		FacebookAdsController.OnInterstitialShow = () => calls += "show ";
		FacebookAdsController.OnInterstitialClosed = () => calls += "closed";
		// SendMessage passes each callback name as the native side would. Each name fires one
		// action, in the order loaded, show, closed.
		foreach (string callback in new[] { "OnAdLoaded", "OnAdDisplayed", "OnAdDismissed" }) ads.SendMessage("CallBackFacebookAds", callback);
		Assert.Equal("loaded show closed", calls);
		Assert.Null(Banner());
		// An error makes the chain move on to seldatra, whose banner appears after the engine
		// runs.
		ads.SendMessage("CallBackFacebookAds", "OnAdError");
		Engine.Run(0.1f);
		Assert.NotNull(Banner());
	}
}
