using UnityEngine;
using System.Text.Json;

/// <summary>
/// A game server answer: isSuccess when the request went through and its body is JSON.
/// </summary>
public class RequestData
{
    public bool isSuccess;
    public JSON Result = new JSON("{}");

    public RequestData(WWW www)
    {
        if (www.error != null)
        {
            return;
        }
        try
        {
            Result = new JSON(www.text);
            isSuccess = true;
        }
        catch (JsonException)
        {
        }
    }
}
