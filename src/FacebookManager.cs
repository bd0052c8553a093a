using UnityEngine;

/// <summary>
/// Signs the player in and out of Facebook; me is the signed-in profile.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    public static FacebookManager current;
    public static FacebookUser me;

    void Awake()
    {
        current = this;
    }

    public void Login()
    {
        FB.Login("public_profile", OnLogin);
    }

    void OnLogin(FBResult result)
    {
        if (FB.IsLoggedIn)
        {
            FB.API("/me", OnProfile);
        }
        else
        {
            EventAggregator.CallEvent(ESlotEvent.SlotEventFBLoginFiled, null);
        }
    }

    void OnProfile(FBResult result)
    {
        me = new FacebookUser(new JSON(result.Text));
        EventAggregator.CallEvent(ESlotEvent.SlotEventFBLoggedIn, null);
    }

    public void LogOut()
    {
        FB.Logout();
        EventAggregator.CallEvent(ESlotEvent.SlotEventFBLoggedOut, null);
    }
}
