// Stand-in for the Unity engine: WWW requests, made for real with HttpClient and done when constructed.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine;

public class WWW
{
    static readonly HttpClient client = new HttpClient();

    public string error;

    public WWW(string url) : this(url, null)
    {
    }

    public WWW(string url, WWWForm form)
    {
        try
        {
            HttpResponseMessage response = (form == null ? client.GetAsync(url) : client.PostAsync(url, new StringContent(string.Empty))).Result;
            if (!response.IsSuccessStatusCode)
            {
                error = response.StatusCode.ToString();
            }
        }
        catch (Exception e)
        {
            error = e.GetBaseException().Message;
        }
    }

    public static string EscapeURL(string s)
    {
        return WebUtility.UrlEncode(s);
    }
}

public class WWWForm
{
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}
