using UnityEngine;
using System.IO;

public static class ResourcesTools
{
    /// <summary>
    /// True when the file that game.cacheUrl names, less any "file://", exists.
    /// </summary>
    public static bool isGameCached(GameItemInfo game)
    {
        return File.Exists(game.cacheUrl.Replace("file://", string.Empty));
    }

    /// <summary>
    /// Deletes the game's cached file, unless the game is built in, and its stored url.
    /// </summary>
    public static void DeleteGame(GameItemInfo game)
    {
        if (!game.isBuildIn)
        {
            File.Delete(game.cacheUrl.Replace("file://", string.Empty));
        }
        PlayerPrefs.DeleteKey("gameUrl_" + game.game_id);
        PlayerPrefs.Save();
    }
}
