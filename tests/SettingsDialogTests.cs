/*
 * Tests the settings dialog. Open builds it on an inactive object and assigns its fields before
 * activating, then runs a frame so the dialog reads the prefs, the cache size and the Facebook
 * state. The tests then drive the sound and music toggles, Facebook login and logout, a failed
 * login, and closing by button or Escape.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class SettingsDialogTests : SceneTest
{
	static UISettingsWindowController Open()
	{
		new GameObject("FacebookManager", typeof(FacebookManager));
		GameObject go = new GameObject("Settings");
		// The object stays inactive until every field is set, so the dialog's activation code sees
		// them filled.
		go.SetActive(false);
		UISettingsWindowController dialog = go.AddComponent<UISettingsWindowController>();
		dialog.toggleSound = NGUITools.AddChild<UIToggle>(go);
		dialog.toggleMusic = NGUITools.AddChild<UIToggle>(go);
		dialog.labelSpace = NGUITools.AddChild<UILabel>(go);
		dialog.fbName = NGUITools.AddChild<UILabel>(go);
		dialog.fbImage = NGUITools.AddChild<UITexture>(go);
		dialog.FbLoginGroup = NGUITools.AddChild<UILabel>(go).gameObject;
		dialog.FbLogoutGroup = NGUITools.AddChild<UILabel>(go).gameObject;
		go.SetActive(true);
		Engine.Frame();
		return dialog;
	}

	[Fact]
	public void DialogShowsAndSetsSettingsCacheSizeAndFacebookState()
	{
		// MUSIC is saved as off, while SOUND is absent and reads as on.
		PlayerPrefs.SetInt("MUSIC", 0);
		File.WriteAllBytes(Path.Combine(Application.temporaryCachePath, "a.u3d"), new byte[1048576]);
		// 1048576 bytes plus 524288 in a subfolder make 1.5 MiB, shown as "1.5 Mb". This proves
		// subfolders are counted.
		File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(Application.temporaryCachePath, "sub")).FullName, "b.u3d"), new byte[524288]);
		UISettingsWindowController dialog = Open();
		Assert.True(dialog.toggleSound.value);
		Assert.False(dialog.toggleMusic.value);
		Assert.Equal("1.5 Mb", dialog.labelSpace.text);
		Assert.True(dialog.FbLoginGroup.activeSelf);
		Assert.False(dialog.FbLogoutGroup.activeSelf);

		List<ESlotEvent> raised = new List<ESlotEvent>();
		EventAggregator.AddListener(ESlotEvent.SlotEventSettingsSoundOff, m => raised.Add(ESlotEvent.SlotEventSettingsSoundOff));
		EventAggregator.AddListener(ESlotEvent.SlotEventSettingsMusicOn, m => raised.Add(ESlotEvent.SlotEventSettingsMusicOn));
		// Each toggle raises the event for its new value, saves it to PlayerPrefs and updates
		// GameSettings.
		dialog.OnSoundClick(false);
		dialog.OnMusicClick(true);
		Assert.Equal(new[] { ESlotEvent.SlotEventSettingsSoundOff, ESlotEvent.SlotEventSettingsMusicOn }, raised);
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND", 1));
		Assert.False(GameSettings.SoundEnable);
		Assert.True(GameSettings.MusicEnable);

		dialog.OnFBLoginClick();
		// A frame lets the login's name and 50-pixel picture reach the dialog.
		Engine.Frame();
		Assert.False(dialog.FbLoginGroup.activeSelf);
		Assert.True(dialog.FbLogoutGroup.activeSelf);
		Assert.Equal("Test User", dialog.fbName.text);
		Assert.Equal(50, dialog.fbImage.mainTexture.width);
		Assert.Equal(50, FacebookManager.me.fb_image.width);

		dialog.OnFBLogOutClick();
		Assert.True(dialog.FbLoginGroup.activeSelf);
		Assert.False(dialog.FbLogoutGroup.activeSelf);

		bool failed = false;
		EventAggregator.AddListener(ESlotEvent.SlotEventFBLoginFiled, m => failed = true);
		string user = FB.userFile;
		// Pointing the stub at a missing user file makes the login fail. The failure raises
		// SlotEventFBLoginFiled and keeps the login group shown.
		FB.userFile = "none.json";
		dialog.OnFBLoginClick();
		FB.userFile = user;
		Assert.True(failed && dialog.FbLoginGroup.activeSelf);
	}

	[Fact]
	public void CloseAndBackKeyFadeOutThenDestroy()
	{
		UISettingsWindowController dialog = Open();
		dialog.OnCloseClick();
		TweenAlpha fade = dialog.GetComponent<TweenAlpha>();
		Assert.Equal(1f, fade.from);
		// The fade starts at 1 and is still running at 0.28 s.
		Engine.Run(0.28f);
		Assert.True(dialog && fade.value > 0);
		// By 0.33 s the fade has reached 0 and the dialog is destroyed.
		Engine.Run(0.05f);
		Assert.False(dialog);
		Assert.Equal(0f, fade.value);

		dialog = Open();
		// Escape closes the dialog through the same fade.
		Engine.PressKey(KeyCode.Escape);
		Engine.Run(0.35f);
		Assert.False(dialog);

		// A login after the dialog is destroyed leaves the dead dialog's label untouched.
		FacebookManager.current.Login();
		Assert.Equal("", dialog.fbName.text);
	}
}
