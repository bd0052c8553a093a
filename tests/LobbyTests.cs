/*
 * Builds a lobby from the stub server's games list. It checks that a tile is made per game with
 * its own loaded icon, and that the transition screen hides once the icons have loaded, or right
 * away when the answer has no list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : SceneTest
{
	[Fact]
	public void LobbyMakesATilePerGameAndHidesTheTransitionOnceIconsLoad()
	{
		LobbyScreen lobby = Program.MakeLobby(StubServer.Start(0, StubServer.data), 5);
		Engine.Frame();
		Engine.Frame();
		// After two frames the icons have not loaded yet, so the transition is still shown.
		Assert.True(Transition.current.gameObject.activeSelf);
		Engine.Run(1);
		Assert.False(Transition.current.gameObject.activeSelf);
		Assert.False(lobby.blankGameItem.gameObject.activeSelf);
		// The names, lock states and coming_soon flag all come from the stub's games_list.json.
		Assert.Equal(new[] { "Fruits", "Pharaoh", "Pirates" }, LobbyScreen.gameInfoList.Select(g => g.game_name));
		Assert.Equal(new[] { true, false, false }, LobbyScreen.gameInfoList.Select(g => g.isUnlocked));
		Assert.True(LobbyScreen.gameInfoList[2].coming_soon);
		UILobbyGameItem[] tiles = lobby.grid.gameObject.GetComponentsInChildren<UILobbyGameItem>();
		Assert.Equal(new[] { 64, 64, 64 }, tiles.Select(t => t.texture.mainTexture.width));
		// Each tile gets its own texture object.
		Assert.Equal(3, tiles.Select(t => t.texture).Distinct().Count());
		// The tiles sit 200 apart along x, starting at 0.
		Assert.Equal(new[] { 0f, 200f, 400f }, tiles.Select(t => t.transform.localPosition.x));
	}

	[Fact]
	public void AnswerWithoutGamesListLeavesNoTilesAndHidesTheTransition()
	{
		// The answer {} has no games list, so the lobby has nothing to show.
		LobbyScreen lobby = Program.MakeLobby(StubServer.Start(0, Folder("games_list.json", "{}")), 5);
		Engine.Run(1);
		Assert.False(Transition.current.gameObject.activeSelf);
		Assert.Empty(lobby.grid.gameObject.GetComponentsInChildren<UILobbyGameItem>());
		Assert.Empty(LobbyScreen.gameInfoList);
	}
}
