/*
 * Tests the big-win window and in-app packets. Each test counts QueueEventResume events. The
 * window counts its label up to the sum and resumes the queue once when destroyed, by close or by
 * animation end. A packet fills its labels from JSON and fails on missing numbers.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class WinAndPacketTests : SceneTest
{
	int resumed;

	public WinAndPacketTests()
	{
		EventAggregator.AddListener(ESlotEvent.QueueEventResume, m => resumed++);
	}

	static BigMegaWinWindow Window(float sum)
	{
		GameObject go = new GameObject("BigWin");
		go.SetActive(false);
		BigMegaWinWindow window = go.AddComponent<BigMegaWinWindow>();
		window.labelCoins = NGUITools.AddChild<UILabel>(go);
		// Scaling the label itself lets the test read the close animation from its scale.
		window.scaleObject = window.labelCoins.transform;
		go.SetActive(true);
		window.Init(sum);
		return window;
	}

	[Fact]
	public void CoinsCountUpAndEndOnTheSum()
	{
		BigMegaWinWindow window = Window(1500);
		window.StartAnimateCoinsSum(1);
		Engine.Run(0.5f);
		// Halfway through the one-second count, the label is strictly between 0 and the sum.
		Assert.InRange(int.Parse(window.labelCoins.text), 1, 1499);
		Engine.Run(0.6f);
		Assert.Equal("1500", window.labelCoins.text);
		window = Window(12.345f);
		window.StartAnimateCoinsSum(1);
		Engine.Run(1.1f);
		// A fractional sum ends rounded to two decimals: 12.345 shows as "12.35".
		Assert.Equal("12.35", window.labelCoins.text);
	}

	[Fact]
	public void EveryDestroyResumesTheQueueOnce()
	{
		BigMegaWinWindow window = Window(1);
		window.OnCloseClick();
		Engine.Run(0.28f);
		// The close shrinks the scale and destroys the window between 0.28 s and 0.33 s, resuming
		// the queue once.
		Assert.True(window && window.scaleObject.localScale.x > 0);
		Engine.Run(0.05f);
		Assert.False(window);
		Assert.Equal(0f, window.scaleObject.localScale.x);
		Assert.Equal(1, resumed);
		window = Window(1);
		// The animation-end message destroys the window at once and resumes the queue again.
		window.gameObject.SendMessage("OnAnimationFinish");
		Assert.False(window);
		Assert.Equal(2, resumed);
	}

	[Fact]
	public void PacketFillsTheCoinsLabelAndPricesEveryOther()
	{
		InAppInfo packet = new InAppInfo(new JSON("{\"packet\":\"p\",\"coins\":1000,\"coins_total\":12000,\"price\":1.5}"));
		GameObject go = new GameObject("Packet");
		UILabel coins = NGUITools.AddChild<UILabel>(go);
		coins.name = "LabelCoins";
		// The price label sits one level below an unnamed label, and the test expects it to be
		// filled all the same.
		UILabel price = NGUITools.AddChild<UILabel>(NGUITools.AddChild<UILabel>(go).gameObject);
		packet.FillPrice(go.transform);
		// The label shows coins_total with a thousands separator, while count keeps coins.
		Assert.Equal("12,000", coins.text);
		Assert.Equal("$1.5", price.text);
		Assert.Equal(1000, packet.count);
		// A packet without coins or price throws a FormatException.
		Assert.ThrowsAny<FormatException>(() => new InAppInfo(new JSON("{\"packet\":\"p\"}")));
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under de-DE the comma is the decimal sign, yet the string "1.99" still parses to 1.99.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Assert.Equal(1.99f, new InAppInfo(new JSON("{\"price\":\"1.99\"}")).cost); }
		finally { CultureInfo.CurrentCulture = culture; }
	}
}
