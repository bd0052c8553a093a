/*
 * Builds one lobby game entry from a server JSON object: the constructor keeps the JSON and passes
 * it to Init, which derives the versions, scene name, download and cache paths, and the unlock and
 * update flags. Init reads Player.current, GameServer.current and PlayerPrefs, so these must be
 * ready before construction. Reinit reruns Init on the stored JSON and then recomputes the load
 * and update flags.
 */
using UnityEngine;
using System;
using System.IO;

public class GameItemInfo
{
    public string game_name = string.Empty;
    public int game_id;
    public string sceneName = string.Empty;
    public int iconVersion;
    public int bundleVersion;
    public string iconUrl = string.Empty;
    public string bundleUrl = string.Empty;
    public string url = string.Empty;
    public bool isUnlocked;
    public bool needToUpdate;
    public int minLevel = 1;
    public int gameVersion = 1;
    public int clientVersion = 1;
    public bool isBuildIn;
    public bool promoted;
    public bool needToLoad = true;
    public bool coming_soon;
    public Action<float> loadDelegate;
    public WWW loader;
    public string loadUrl = string.Empty;
    public string cacheUrl = string.Empty;
    public string loadImgUrl = string.Empty;
    public string fbImgUrl = string.Empty;
    /// <summary>
    /// Kept so that Reinit can rebuild every derived field from the same data.
    /// </summary>
    private JSON _json;

    public Texture2D gameIcon;

    public GameItemInfo(JSON json)
    {
        _json = json;
        Init(_json);
    }

    private void Init(JSON json)
    {
        game_id = json.ToInt("id");
        game_name = json.ToString("name");
        // Appending "?0" makes the version the first query value, or 0 when there is none:
        // "a/slots.u3d?3" becomes "a/slots.u3d?3?0" and gives 3, while "a/slots.u3d" gives 0.
        bundleUrl = json.ToString("bundle_url") + "?0";
        iconUrl = json.ToString("icon_url") + "?0";
        if (!string.IsNullOrEmpty(iconUrl))
        {
            // If the first query value is not a number, TryParse leaves iconVersion at 0.
            int.TryParse(iconUrl.Split('?')[1], out iconVersion);
        }

        if (!string.IsNullOrEmpty(bundleUrl))
        {
            int.TryParse(bundleUrl.Split('?')[1], out bundleVersion);
        }
        isBuildIn = json.ToBoolean("built_in");
        promoted = json.ToBoolean("promoted");
        minLevel = json.ToInt("min_level");
        clientVersion = json.ToInt("min_client_version");

        // A coming_soon flag set to true below overrides this level check.
        isUnlocked = Player.current.level >= minLevel;

        if (json.fields.ContainsKey("coming_soon"))
        {
            coming_soon = json.ToBoolean("coming_soon");
            if (coming_soon)
            {
                isUnlocked = false;
            }
        }

        if (!string.IsNullOrEmpty(bundleUrl))
        {
            // Drops the query and the folders, so "a/slots.u3d?3?0" gives "slots".
            sceneName = Path.GetFileNameWithoutExtension(bundleUrl.Split('?')[0]);
        }

        string localVersion = PlayerPrefs.GetString("gameUrl_" + game_id, string.Empty);

        if (isBuildIn)
        {
            cacheUrl = (Application.isEditor ? "file://" : string.Empty) + Application.streamingAssetsPath + "/" + sceneName + ".u3d";
        }
        else
        {
             // Only the Windows editor and Android get a download cache path; on other platforms
             // cacheUrl keeps its earlier value, which is empty on first construction.
             switch (Application.platform)
            {
            case RuntimePlatform.WindowsEditor:
                cacheUrl = Application.temporaryCachePath + "/" + sceneName + ".u3d";
                break;
            case RuntimePlatform.Android:
                cacheUrl = "file://" + Application.temporaryCachePath + "/" + sceneName + ".u3d";
                break;
            }
        }

        loadUrl = GameServer.current.domain + bundleUrl.Split('?')[0];
        loadImgUrl = GameServer.current.domain + iconUrl.Split('?')[0];

        if (json.fields.ContainsKey("fb_image_url"))
        {
            fbImgUrl = GameServer.current.domain + json.ToString("fb_image_url").Split('?')[0];
        }

        needToLoad = !ResourcesTools.isGameCached(this);

        // needToUpdate is set when a saved URL exists for this game id and differs from the
        // current bundleUrl.
        if (!string.IsNullOrEmpty(localVersion) && localVersion != bundleUrl)
        {
            needToUpdate = true;
        }
    }

    public void RemoveGameFromCache()
    {
        ResourcesTools.DeleteGame(this);
    }

    public void Reinit()
    {
        // Init only ever sets needToUpdate to true, so it is recomputed below to let an earlier
        // true be cleared.
        Init(_json);
        needToLoad = !ResourcesTools.isGameCached(this);
        string localVersion = PlayerPrefs.GetString("gameUrl_" + game_id, string.Empty);
        needToUpdate = !string.IsNullOrEmpty(localVersion) && localVersion != bundleUrl;
    }
}
