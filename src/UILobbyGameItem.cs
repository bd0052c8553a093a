using UnityEngine;
using System.Collections;

/// <summary>
/// A lobby tile: loads its game's icon into the texture.
/// </summary>
public class UILobbyGameItem : MonoBehaviour
{
    public UITexture texture;
    public bool imageIsloaded;

    public void Init(GameItemInfo game)
    {
        StartCoroutine(LoadImage(game));
    }

    IEnumerator LoadImage(GameItemInfo game)
    {
        WWW www = new WWW(game.loadImgUrl);
        yield return www;
        if (www.error == null)
        {
            game.gameIcon = www.texture;
            texture.mainTexture = game.gameIcon;
        }
        // A failed load has ended too, so the lobby does not wait for it.
        imageIsloaded = true;
        www.Dispose();
    }
}
