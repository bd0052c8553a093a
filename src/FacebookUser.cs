using UnityEngine;
using System;

/// <summary>
/// A Facebook user as the rows and the settings dialog show it, made from a profile JSON.
/// </summary>
public class FacebookUser
{
    public string fb_name = string.Empty;
    public int index;
    public int level;
    public string image_url = string.Empty;
    public Texture2D fb_image;

    /// <summary>
    /// Raised by the user's owner when the picture can be had.
    /// </summary>
    public Action onImageLoaded;

    public FacebookUser(JSON json)
    {
        fb_name = json.ToString("name");
        image_url = json.ToString("picture");
    }
}
