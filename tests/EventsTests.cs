/*
 * Builds message objects from server JSON and checks their fields. The constructor places a
 * SlotGame with three symbols and a BigAnimationController in the scene, and the messages look
 * these up to turn ids into symbols and to get playing times.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EventsTests : SceneTest
{
	SlotGame game;

	public EventsTests()
	{
		game = new GameObject("SlotGame", typeof(SlotGame)).GetComponent<SlotGame>();
		// Each activeTime is i + 0.5, giving 0.5, 1.5 and 2.5, so win_symbol 1 plays for 1.5.
		for (int i = 0; i < 3; i++) game.symbols.Add(new SymbolInfo { activeTime = i + 0.5f });
		new GameObject("Big", typeof(BigAnimationController)).GetComponent<BigAnimationController>().animationTimes = new[] { 0f, 0f, 2.5f };
	}

	[Fact]
	public void MessagesAreMadeFromTheServersJson()
	{
		// symbols_id holds indexes into game.symbols, kept in the given order.
		MessageShiftReel shift = new MessageShiftReel(new JSON("{\"options\":{\"id\":2,\"direction\":-1,\"symbols_id\":[2,0]}}"));
		Assert.Equal(new[] { game.symbols[2], game.symbols[0] }, shift.symbols);
		Assert.Equal(2, shift.reel_id);
		Assert.Equal(-1, shift.direction);

		MessageLockReels locked = new MessageLockReels(new JSON("{\"options\":{\"ids\":[1,3]}}"));
		Assert.Equal(new[] { 1, 3 }, locked.lockedReels);
		Assert.Equal(0f, locked.playingTime);
		// options arrives as the string "10" and still parses to the int 10.
		Assert.Equal(10, new MessageStartFreeSpins(new JSON("{\"options\":\"10\"}")).free_spins_count);
		Assert.Equal(1.5f, new MessageWinCombination(new WinCombination { win_symbol = 1 }).playingTime);

		// Init is called twice to show that a repeat call is allowed. Clearing afterwards lets
		// Single see only the promotion the event adds.
		PromotionsManager.Init();
		PromotionsManager.Init();
		PromotionsManager.promotions.Clear();
		EventAggregator.CallEvent(ESlotEvent.SlotEventShowPromotion, new MessageShowPromotion(new JSON("{\"options\":{\"title\":\"Sale\"}}")));
		Assert.Equal("Sale", Assert.Single(PromotionsManager.promotions).options.ToString("title"));

		MessageStop stop = new MessageStop();
		List<SymbolInfo> first = new List<SymbolInfo>();
		stop.AddReel(1, first);
		// Adding reel 1 again keeps the first list instead of replacing it.
		stop.AddReel(1, new List<SymbolInfo>());
		Assert.Same(first, stop.reels[1]);
	}

	[Fact]
	public void BigSymbolsStartAtTheFirstReelWithAPosition()
	{
		// startReelId is the index of the first non-empty pos list. pos[0] is [] and pos[1] is
		// [2], so it is 1. playingTime is animationTimes[symbol_id 2], which is 2.5.
		MessageHightLightBigSymbols big = new MessageHightLightBigSymbols(new JSON("{\"options\":{\"pos\":[[],[2],[1]],\"symbol_id\":2,\"width\":2}}"));
		Assert.Equal(1, big.startReelId);
		Assert.Equal(2.5f, big.playingTime);
		// When every pos list is empty, startReelId stays 0.
		Assert.Equal(0, new MessageHightLightBigSymbols(new JSON("{\"options\":{\"pos\":[[],[]]}}")).startReelId);
	}

	[Theory]
	[InlineData(0f, "", true)]
	[InlineData(0f, ",\"hide\":false", true)]
	[InlineData(5f, "", false)]
	[InlineData(5f, ",\"hide\":true", true)]
	public void FreeSpinsResultHidesWhenToldOrWhenNothingWasWon(float win, string hide, bool hidden)
	{
		// spinsCount and spinsWin come from the game, not from the JSON.
		game.current_free_spin = 12;
		game.free_spins_win = win;
		// The result hides when hide is true, or when nothing was won and hide is absent or false.
		// Win 5 with no hide shows the result.
		MessageFreeSpinsResult result = new MessageFreeSpinsResult(new JSON("{\"options\":{\"x\":1" + hide + "}}"));
		Assert.Equal(12, result.spinsCount);
		Assert.Equal(win, result.spinsWin);
		Assert.Equal(hidden, result.hide_result);
	}
}
