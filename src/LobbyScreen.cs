/*
 * On Start, the lobby initialises promotions and requests the game list. The callback clones a
 * template row into the grid for each game and adds the game to the shared static list. Each row
 * is also stored under its game id. A coroutine then waits until every row's icon has loaded and
 * ends the screen transition.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LobbyScreen : MonoBehaviour
{
    public UILobbyGameItem blankGameItem;
    public UIGrid grid;
    private Dictionary<int, UILobbyGameItem> gameList = new Dictionary<int, UILobbyGameItem>();

    /// <summary>
    /// This list is static, so it outlives each screen. Each game list from the server replaces it.
    /// </summary>
    internal static List<GameItemInfo> gameInfoList = new List<GameItemInfo>();

    void Start()
    {
        PromotionsManager.Init();
        GameServer.current.Request("games/list", "POST", OnGetGameList);
    }

    void OnGetGameList(RequestData response)
    {
        // Both collections are rebuilt on every response. A game id repeated in one response makes
        // Dictionary.Add throw.
        gameList = new Dictionary<int, UILobbyGameItem>();
        gameInfoList.Clear();
        JSON json = response.Result;

        if (json.fields.ContainsKey("games_list"))
        {
            JSON[] gamesJson = json.ToArray<JSON>("games_list");
            for (int i = 0; i < gamesJson.Length; i++)
            {
                GameItemInfo game = new GameItemInfo(gamesJson[i]);
                GameObject goGameItem = Instantiate(blankGameItem.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                goGameItem.transform.parent = grid.transform;
                // Reparenting keeps the world transform, so the local scale is reset for the grid.
                goGameItem.transform.localScale = Vector3.one;
                UILobbyGameItem script = goGameItem.GetComponent<UILobbyGameItem>();
                script.Init(game);

                gameInfoList.Add(game);
                gameList.Add(game.game_id, script);
            }
        }
        // The template is hidden only after cloning, so the clones start out active.
        blankGameItem.gameObject.SetActive(false);
        BuildGameList();
    }

    private void BuildGameList()
    {
        grid.repositionNow = true;

        StartCoroutine(CacheGamesIcons());
    }

    IEnumerator CacheGamesIcons()
    {
        // Checks every half second and stops once all icons are loaded. With no games it stops at
        // once, and it also stops when this object is destroyed.
        while (gameObject)
        {
            bool allIconsIsLoaded = true;
            foreach (KeyValuePair<int, UILobbyGameItem> kvp in gameList)
            {
                if (!kvp.Value.imageIsloaded)
                {
                    allIconsIsLoaded = false;
                }
            }
            if (allIconsIsLoaded)
            {
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
        Transition.Set(false);
        yield return 0;
    }
}
