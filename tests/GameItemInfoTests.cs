/*
 * Builds GameItemInfo entries from one game JSON and checks what they derive: versions from the
 * text after '?', URLs on the server's domain, the lock state against the player's level, and the
 * cache state from files and a PlayerPrefs record. Built-in games live in streaming assets and
 * removing them from the cache does not delete them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameItemInfoTests : SceneTest
{
	/// <summary>
	/// The JSON is left unclosed so Game can append fields. An appended min_level follows the first
	/// one, and the test expects the later value to win.
	/// </summary>
	const string Slots = "{\"id\":7,\"name\":\"Slots\",\"bundle_url\":\"games/slots.u3d?7\",\"icon_url\":\"icons/slots.png?2\",\"min_level\":\"3\"";

	GameItemInfo Game(string more = "")
	{
		return new GameItemInfo(new JSON(Slots + more + "}"));
	}

	[Fact]
	public void EntryGivesVersionsUrlsLockAndCacheState()
	{
		Server("http://127.0.0.1:9/");
		new GameObject("Player", typeof(Player)).GetComponent<Player>().level = 3;
		GameItemInfo game = Game();
		// The numbers after '?' in bundle_url and icon_url become the bundle and icon versions.
		Assert.Equal(7, game.bundleVersion);
		Assert.Equal(2, game.iconVersion);
		Assert.Equal("slots", game.sceneName);
		// The URLs are the domain plus the path, with the query part dropped.
		Assert.Equal("http://127.0.0.1:9/games/slots.u3d", game.loadUrl);
		Assert.Equal("http://127.0.0.1:9/icons/slots.png", game.loadImgUrl);
		// The player's level 3 meets min_level "3", even though it is given as a string.
		Assert.True(game.isUnlocked);
		Assert.True(game.needToLoad);
		Assert.False(game.needToUpdate);
		// Both a higher min_level and coming_soon lock the game.
		Assert.False(Game(",\"min_level\":4").isUnlocked);
		Assert.False(Game(",\"coming_soon\":true").isUnlocked);

		string file = Path.Combine(Application.temporaryCachePath, "slots.u3d");
		File.WriteAllText(file, "bundle");
		// This records bundle version 6, older than the entry's 7. With the cached file present,
		// the game needs an update rather than a load.
		PlayerPrefs.SetString("gameUrl_7", "games/slots.u3d?6?0");
		game = Game();
		Assert.Equal(file, game.cacheUrl);
		Assert.False(game.needToLoad);
		Assert.True(game.needToUpdate);

		game.RemoveGameFromCache();
		Assert.False(File.Exists(file));
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal("", PlayerPrefs.GetString("gameUrl_7", ""));
		// Reinit recomputes the state now that the file and the record are gone.
		game.Reinit();
		Assert.True(game.needToLoad);
		Assert.False(game.needToUpdate);
	}

	[Fact]
	public void BuiltInGameLiesInStreamingAssetsAndStaysThere()
	{
		Server("http://127.0.0.1:9/");
		new GameObject("Player", typeof(Player));
		string file = Path.Combine(Application.streamingAssetsPath, "slots.u3d");
		File.WriteAllText(file, "bundle");
		GameItemInfo game = Game(",\"built_in\":true");
		// The cacheUrl is a file URL into streaming assets, so no download is needed.
		Assert.Equal("file://" + Application.streamingAssetsPath + "/slots.u3d", game.cacheUrl);
		Assert.False(game.needToLoad);
		game.RemoveGameFromCache();
		Assert.True(File.Exists(file));
	}
}
