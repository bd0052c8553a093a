using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game server's client; the scene sets domain, the server's base address ending in '/'.
/// </summary>
public class GameServer : MonoBehaviour
{
    public static GameServer current;
    public string domain = string.Empty;
    public GameSettings settings = new GameSettings();

    void Awake()
    {
        current = this;
    }

    public void Request(string method, string httpMethod, Action<RequestData> onComplete)
    {
        Request(method, httpMethod, new Dictionary<string, object>(), onComplete);
    }

    public void Request(string method, string httpMethod, Dictionary<string, object> fields, Action<RequestData> onComplete)
    {
        StartCoroutine(SendRequest(method, httpMethod, fields, onComplete));
    }

    IEnumerator SendRequest(string method, string httpMethod, Dictionary<string, object> fields, Action<RequestData> onComplete)
    {
        WWWForm form = new WWWForm();
        foreach (KeyValuePair<string, object> field in fields)
        {
            form.AddField(field.Key, field.Value.ToString());
        }
        WWW www = httpMethod == "POST" ? new WWW(domain + method, form) : new WWW(domain + method);
        yield return www;
        onComplete(new RequestData(www));
        www.Dispose();
    }
}
