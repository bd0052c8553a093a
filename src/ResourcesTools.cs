using UnityEngine;
using System.IO;

public static class ResourcesTools
{
    /// <summary>
    /// The file that game.cacheUrl names, less any "file://".
    /// </summary>
    static string CachedFile(GameItemInfo game)
    {
        return game.cacheUrl.Replace("file://", string.Empty);
    }

    /// <summary>
    /// True when the game's cached file exists.
    /// </summary>
    public static bool isGameCached(GameItemInfo game)
    {
        return File.Exists(CachedFile(game));
    }

    /// <summary>
    /// Deletes the game's cached file, unless the game is built in, and its stored url.
    /// </summary>
    public static void DeleteGame(GameItemInfo game)
    {
        if (!game.isBuildIn)
        {
            File.Delete(CachedFile(game));
        }
        PlayerPrefs.DeleteKey("gameUrl_" + game.game_id);
        PlayerPrefs.Save();
    }
}
