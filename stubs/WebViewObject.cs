// Stand-in for the unity-webview plugin's WebViewObject, a renderer that can't run here. It draws
// nothing, logs each call, and holds only what the project calls and the tests read.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> callback;
    Action<string> onerror;
    Action<string> onloaded;
    bool visibility;

    /// <summary>
    /// The address last handed to LoadURLWithData
    /// </summary>
    public string Url { get; private set; }

    public int[] Margins { get; private set; }

    public void Init(Action<string> cb, bool transparent, string ua, Action<string> err, Action<string> ld, bool enableWKWebView)
    {
        Debug.Log("WebViewObject.Init");
        callback = cb;
        onerror = err;
        onloaded = ld;
    }

    /// <summary>
    /// Hands an absolute http or https address to the load callback, anything else to the error callback
    /// </summary>
    public void LoadURLWithData(string url)
    {
        Debug.Log("WebViewObject.LoadURLWithData " + url);
        Url = url;
        if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
        {
            onloaded(url);
        }
        else
        {
            onerror(url);
        }
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        Margins = new[] { left, top, right, bottom };
        Debug.Log("WebViewObject.SetMargins left, top, right, bottom: " + string.Join(", ", Margins));
    }

    public void SetVisibility(bool v)
    {
        Debug.Log("WebViewObject.SetVisibility " + v);
        visibility = v;
    }

    public bool GetVisibility()
    {
        return visibility;
    }

    /// <summary>
    /// The plugin's own entry by which a page's message reaches the Init callback
    /// </summary>
    public void CallFromJS(string message)
    {
        Debug.Log("WebViewObject.CallFromJS " + message);
        callback?.Invoke(message);
    }
}
