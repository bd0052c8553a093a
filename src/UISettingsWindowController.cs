/*
 * Settings dialog that shows sound and music toggles, the size of the app's temporary cache and
 * the Facebook login state. Awake loads the current values and fades the window in, and the toggle
 * handlers write straight to GameSettings. Facebook login and logout events registered in Start
 * rerun SetFbStatus, and OnDestroy removes the same handlers. Closing by button or by back fades
 * the window out and destroys the object when the tween ends.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class UISettingsWindowController : UIDialogBase
{
    public UIToggle                     toggleSound;
    public UIToggle                     toggleMusic;
    public UILabel                      labelSpace;
    
    [Space(10)]
    public UITexture                    fbImage;
    public UILabel                      fbName;
    
    [Space(10)]
    public GameObject                   FbLoginGroup;
    public GameObject                   FbLogoutGroup;
    public GameObject                   logOutButton;
    
    // LIFE
    void Awake()
    {
        toggleSound.value = GameSettings.SoundEnable;
        toggleMusic.value = GameSettings.MusicEnable;

        // Fades alpha from 0 to 1 over 0.3 seconds. Setting from after Begin makes the tween start
        // fully transparent.
        TweenAlpha c = TweenAlpha.Begin(gameObject, 0.3f, 1);
        c.from = 0;
        
        labelSpace.text = GetUsedSpace();
        
        SetFbStatus(null);
    }
    
    // LIFE
    void Start()
    {
        base.Start();

        EventAggregator.AddListener(ESlotEvent.SlotEventFBLoggedIn, SetFbStatus);
        EventAggregator.AddListener(ESlotEvent.SlotEventFBLoggedOut, SetFbStatus);
    }
    
    // LIFE
    void OnDestroy()
    {
        base.OnDestroy();

        EventAggregator.RemoveListener(ESlotEvent.SlotEventFBLoggedIn, SetFbStatus);
        EventAggregator.RemoveListener(ESlotEvent.SlotEventFBLoggedOut, SetFbStatus);
    }
    
    // Get used free space by caching files
    string GetUsedSpace()
    {
        long size = 0;
        // Searches all subfolders of the temporary cache.
        string[] files = Directory.GetFiles(Application.temporaryCachePath, "*.*", SearchOption.AllDirectories);

        foreach(var file in files)
        {
            FileInfo info = new FileInfo(file);
            size += info.Length;
        }

        // Converts bytes to megabytes with at most one decimal: 1572864 bytes gives "1.5 Mb", and
        // an empty cache gives "0 Mb".
        return string.Format("{0:0.# Mb}", size / 1024.0f / 1024.0f);
    }
    
    // ON CLOSE
    public void OnCloseClick()
    {
        TweenAlpha c = TweenAlpha.Begin(gameObject, 0.3f, 0);
        c.from = 1;
        c.onFinishAction = OnAlphaFinished;
    }
    
    // ON SOUND CLICK
    public void OnSoundClick(bool isChecked)
    {
        GameSettings.SoundEnable = isChecked;
    }
    
    // ON MUSIC CLICK
    public void OnMusicClick(bool isChecked)
    {
        GameSettings.MusicEnable = isChecked;
    }
    
    // ON ALPHA FINISHED
    void OnAlphaFinished()
    {
        Destroy(gameObject);
    }
    
    // BACK
    public override void OnBackClick()
    {
        OnCloseClick();
    }

    // SET FB STATUS
    private void SetFbStatus(EventMessage mes)
    {
        // Exactly one group is active, chosen by the current login state. The parameter is
        // ignored, so direct calls pass null.
        FbLoginGroup.SetActive(!FB.IsLoggedIn);
        FbLogoutGroup.SetActive(FB.IsLoggedIn);
        
        if (FB.IsLoggedIn)
        {
            // Reads cached profile data from FacebookManager.me. A null image starts a download.
            fbName.text = FacebookManager.me.fb_name;
            fbImage.mainTexture = FacebookManager.me.fb_image;
            
            // Если картинка не загружала, грузим с фейсбука
            if (fbImage.mainTexture == null)
            {
                StartCoroutine(LoadAvatar());
            }
        }
    }
    
    private IEnumerator LoadAvatar()
    {
        WWW request = new WWW(FacebookManager.me.image_url);
        
        yield return request;
        
        if (request.error == null)
        {
            fbImage.mainTexture = request.texture;
            // Stores the texture back on FacebookManager.me so later openings reuse it. If the
            // request fails, the image stays empty.
            FacebookManager.me.fb_image = request.texture;
        }
        
        request.Dispose();
    }

    // Вход в Фейсбук
    public void OnFBLoginClick()
    {
        FacebookManager.current.Login();
    }

    // Выход из Фейсбука
    public void OnFBLogOutClick()
    {
        FacebookManager.current.LogOut();
        // Refreshes the panel right after LogOut.
        SetFbStatus(null);
    }
}
