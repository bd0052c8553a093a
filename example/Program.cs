// Does Unity's part for the lobby scene: starts the stand-in game server (on the port given, or a
// free one), makes the scene's objects, runs frames until the Transition is hidden, and prints a
// line a tile.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string domain = StubServer.Start(args.Length > 0 ? int.Parse(args[0]) : 0, StubServer.data);
		MakeLobby(domain, 5);
		for (int frame = 0; frame < 1000 && Transition.current.gameObject.activeSelf; frame++)
		{
			Engine.Frame();
		}
		foreach (GameItemInfo game in LobbyScreen.gameInfoList)
		{
			Console.WriteLine("{0}: isUnlocked {1}, coming_soon {2}, needToLoad {3}, icon {4}x{5}", game.game_name,
				game.isUnlocked, game.coming_soon, game.needToLoad, game.gameIcon.width, game.gameIcon.height);
		}
	}

	// The lobby scene: GameServer, Player, Transition, and LobbyScreen with its grid and tile template.
	public static LobbyScreen MakeLobby(string domain, int level)
	{
		new GameObject("GameServer", typeof(GameServer)).GetComponent<GameServer>().domain = domain;
		new GameObject("Player", typeof(Player)).GetComponent<Player>().level = level;
		new GameObject("Transition", typeof(Transition));
		GameObject screen = new GameObject("LobbyScreen");
		screen.SetActive(false);
		LobbyScreen lobby = screen.AddComponent<LobbyScreen>();
		lobby.grid = NGUITools.AddChild<UIGrid>(screen);
		lobby.blankGameItem = NGUITools.AddChild<UILobbyGameItem>(screen);
		lobby.blankGameItem.texture = NGUITools.AddChild<UITexture>(lobby.blankGameItem.gameObject);
		screen.SetActive(true);
		return lobby;
	}
}
