/*
 * Checks both row types against one FacebookUser. The name, the index with a dot and a starred
 * level appear at once. The avatar appears only after the user's onImageLoaded callback and a
 * frame. Row uses dynamic so one helper can set the same-named fields and call Init on either
 * type.
 */
using System;
using UnityEngine;
using Xunit;

public class FacebookRowTests : SceneTest
{
	static FacebookUser User(string picture)
	{
		return new FacebookUser(new JSON("{\"name\":\"Ann\",\"picture\":\"" + picture + "\"}")) { index = 2, level = 7 };
	}

	static dynamic Row(Type type, FacebookUser user)
	{
		GameObject go = new GameObject("Row");
		dynamic row = go.AddComponent(type);
		row.labelName = NGUITools.AddChild<UILabel>(go);
		row.labelIndex = NGUITools.AddChild<UILabel>(go);
		row.labelLevel = NGUITools.AddChild<UILabel>(go);
		row.textureItem = NGUITools.AddChild<UITexture>(go);
		row.Init(user);
		return row;
	}

	[Theory]
	[InlineData(typeof(FacebookFriendItem))]
	[InlineData(typeof(FacebookLeaderBoardItem))]
	public void RowShowsTheUserAndItsAvatarOnceLoaded(Type type)
	{
		// This is the file URI of avatar.png next to the test assembly, a 50-pixel-wide image.
		FacebookUser user = User(new Uri(AppContext.BaseDirectory + "avatar.png").AbsoluteUri);
		dynamic row = Row(type, user);
		Assert.Equal("Ann", row.labelName.text);
		Assert.Equal("2.", row.labelIndex.text);
		Assert.Equal("[ffff99]★[-] Level 7", row.labelLevel.text);
		// The texture stays empty until the user signals that its image has loaded.
		Assert.Null(row.textureItem.mainTexture);
		user.onImageLoaded();
		Engine.Frame();
		Assert.Equal(50, row.textureItem.mainTexture.width);
		Assert.Equal(50, user.fb_image.width);
		// A second row for the same user takes the already-loaded texture straight away.
		Assert.Same(user.fb_image, Row(type, user).textureItem.mainTexture);
	}

	[Theory]
	[InlineData(typeof(FacebookFriendItem))]
	[InlineData(typeof(FacebookLeaderBoardItem))]
	public void RowWithoutUrlOrDestroyedShowsNothing(Type type)
	{
		// With an empty picture URL, nothing loads and the texture stays null.
		FacebookUser user = User("");
		dynamic row = Row(type, user);
		user.onImageLoaded();
		Engine.Frame();
		Assert.Null(row.textureItem.mainTexture);

		UnityEngine.Object.Destroy(row.gameObject);
		user.fb_image = new Texture2D(8, 8);
		// The ?. is used because the callback may be null once the row is destroyed. Either way,
		// the destroyed row's texture is left alone.
		user.onImageLoaded?.Invoke();
		Assert.Null(row.textureItem.mainTexture);
	}
}
