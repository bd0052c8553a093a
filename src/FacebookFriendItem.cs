/*
 * Fills one friend row with name, rank and level, and shows the avatar. If the user has no image
 * yet, the row waits for onImageLoaded and may then download one from image_url. It unsubscribes
 * on destroy.
 */
using UnityEngine;
using System.Collections;

public class FacebookFriendItem : MonoBehaviour {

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
		// The bracketed hex code colours the star, and [-] ends that colour.
		labelLevel.text = "[ffff99]★[-] Level " + user.level;

		if (user.fb_image == null) {
			user.onImageLoaded += OnTextureLoaded;
		} else {
			this.textureItem.mainTexture = user.fb_image;
		}
	}

	void OnTextureLoaded()
	{
		// Unity's overloaded null check skips the callback when this row has already been
		// destroyed.
		if (this != null)
		{
			if (user.fb_image != null) {
					this.textureItem.mainTexture = user.fb_image;
			} else {
				if (user.image_url != string.Empty) {
					StartCoroutine (LoadAvatar ());
				}
			}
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
		if (www.error == null) {
			this.textureItem.mainTexture = www.texture;
			// The downloaded texture is stored on the user so later rows for the same user can
			// reuse it.
			user.fb_image = www.texture;
		}

		www.Dispose();
	}
}
