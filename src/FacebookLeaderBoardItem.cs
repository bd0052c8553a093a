/*
 * Fills one leaderboard row's labels from a user record and shows its avatar, either at once or
 * once the user raises its image-loaded event, in which case a missing image is downloaded from
 * the user's URL and stored back on the user.
 */
using UnityEngine;
using System.Collections;

public class FacebookLeaderBoardItem : MonoBehaviour {

    public UILabel labelName;
    public UILabel labelIndex;
    public UILabel labelLevel;
    public UITexture textureItem;

    FacebookUser user;

	void Start () {
	
	}

    public void Init(FacebookUser user)
    {
        this.user = user;

        labelName.text = user.fb_name;
        labelIndex.text = user.index + ".";
        labelLevel.text = "[ffff99]★[-] Level "+user.level;

        // Subscribes only while the user has no image; OnDestroy removes the handler.
        if (user.fb_image == null)
            user.onImageLoaded +=  OnTextureLoaded;
        else
            textureItem.mainTexture = user.fb_image;
    }

    void OnTextureLoaded()
    {
        // Unity's == reports a destroyed row as null, so a late callback does nothing.
        if (this != null) //if the monobehavior doesn't destroyed.
        {
            // The event may fire with no image set, so the row falls back to downloading from
            // image_url when it is non-empty.
            if (user.fb_image != null)
                textureItem.mainTexture = user.fb_image;
            else if (user.image_url != string.Empty)
                StartCoroutine(LoadAvatar());
        }
    }

    void OnDestroy()
    {
        if (user != null)
            user.onImageLoaded -= OnTextureLoaded;
    }

    IEnumerator LoadAvatar()
    {
        WWW www = new WWW(user.image_url);
        yield return www;
        if (www.error == null)
        {
            textureItem.mainTexture = www.texture;
            // Storing the texture on the user lets rows initialised later use it directly.
            user.fb_image = www.texture;
        }
        // Runs whether or not the download failed.
        www.Dispose();
    }


}
