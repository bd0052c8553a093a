/*
 * Holds ad and update settings read from a JSON object, plus sound and music switches kept in
 * PlayerPrefs. The static properties save each change at once and broadcast an on or off event
 * through EventAggregator, so listeners react without polling. ParseSettings fills the instance
 * fields and initializes AdsController after the ad platform list is built.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSettings
{
    public bool ad_show_after_launch;
    public bool ad_show_in_lobby;
    public bool ad_show_before_exit;
    public List<IAdsPlatform> ad_platforms = new List<IAdsPlatform>();
    public string update_url = string.Empty;
    
    #region Settings
    public static bool SoundEnable
    {
        // An unset key defaults to 1, so sound starts enabled; any stored value other than 1 reads
        // as off.
        get { return PlayerPrefs.GetInt("SOUND", 1) == 1 ? true : false; }
        set { 
            PlayerPrefs.SetInt("SOUND", value ? 1 : 0); 
            PlayerPrefs.Save(); 
            if(value) EventAggregator.CallEvent(ESlotEvent.SlotEventSettingsSoundOn, null);
            else EventAggregator.CallEvent(ESlotEvent.SlotEventSettingsSoundOff, null);
        }
    }
    
    public static bool MusicEnable
    {
        // Same storage rule as SoundEnable, under the MUSIC key.
        get { return PlayerPrefs.GetInt("MUSIC", 1) == 1 ? true : false; }
        set { 
            PlayerPrefs.SetInt("MUSIC", value ? 1 : 0); 
            PlayerPrefs.Save(); 
            if(value) EventAggregator.CallEvent(ESlotEvent.SlotEventSettingsMusicOn, null);
            else EventAggregator.CallEvent(ESlotEvent.SlotEventSettingsMusicOff, null);
        }
    }
    #endregion
    
    #region Misc    
    static Dictionary <string, int>settingsMap;
    
    public void ParseSettings(JSON json)
    {
        ad_show_after_launch = json.ToBoolean("ad_show_after_launch");
        ad_show_in_lobby = json.ToBoolean("ad_show_in_lobby");
        ad_show_before_exit = json.ToBoolean("ad_show_before_exit");
        
        // Names must match exactly. An unrecognized name such as "unity" adds nothing, and new
        // entries are appended to the existing list.
        foreach(string platform in json.ToArray<string>("ad_platforms"))
        {
            switch (platform)
            {
            case "applovin":
                ad_platforms.Add(new AdsApplovin());
                break;
                    
            case "chartboost":
                ad_platforms.Add(new AdsChartboost());
                break;
                 
            case "facebook":
                ad_platforms.Add(new AdsFacebook());
                break;
                    
            case "seldatra":
                ad_platforms.Add(new AdsSeldatra());
                break;
            }
        }   
                    
        // Called after the loop, so ad_platforms is already filled when it runs.
        AdsController.Init();
            
        update_url = json.ToString("update_url");
    }
    #endregion
    
}
