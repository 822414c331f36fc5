/*
 * Shows a web page inside a Unity canvas through a WebViewObject created in Awake. Callers check
 * EnableDisplay, which fits the webview to the webviewbase rectangle, and then call Load. The
 * page's load or error callback sets isloaded and raises OnLoaded. Show and Close only act once
 * Load has run and a successful load has been reported. IsShow keeps the canvas and the webview
 * visible or hidden together, and messages from page scripts are passed on through OnJSEvent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ActPackage : MonoBehaviour
{
    /// <summary>
    /// 自體Canvas
    /// </summary>
    [SerializeField] Canvas canvas;

    /// <summary>
    /// WebView遮罩區域
    /// </summary>
    [SerializeField] RectTransform webviewbase;

    /// <summary>
    /// 是否顯示
    /// </summary>
    bool isshow;
    /// <summary>
    /// Setting this toggles the canvas and the webview together; the null check covers a set made
    /// before Awake has created the webview.
    /// </summary>
    public bool IsShow { 
        get => isshow;
        set
        {
            isshow = value;
            canvas.enabled = value;
            if (webviewobj != null)
            {
                webviewobj.SetVisibility(isshow);
            }
        }
    }
    
    /// <summary>
    /// 是否自動顯示
    /// </summary>
    [SerializeField] bool autoshow = false;

    /// <summary>
    /// 加成機率
    /// </summary>
    int rate;

    WebViewObject webviewobj;
    bool isinit = false;

    bool isloaded = false;

    public delegate void LoadedDelegate(bool success, string message);
    public event LoadedDelegate OnLoaded;
    public event Action<string> OnJSEvent;
    public event Action OnShow;
    public event Action OnClose;

    void Awake()
    {
        if(canvas.enabled)
        {
            canvas.enabled = false;
        }

        // Threshold for the random roll in EnableDisplay.
        rate = Act.ActData.GetInt("actadrate");
        if (webviewobj == null)
        {
            // The webview is added to this GameObject and wired to the JS, error and load
            // callbacks below.
            webviewobj = gameObject.AddComponent<WebViewObject>();
            webviewobj.Init(OnJSReceiver, true, string.Empty, OnErrReceiver, OnLoadReceiver, true);
        }
    }

    /// <summary>
    /// Check whether the package can be displayed and fit the webview
    /// </summary>
    public bool EnableDisplay()
    {
        // Random.Range with ints excludes the upper bound, so the roll is 1 to 9. With rate 5,
        // rolls 1 to 4 pass, 4 chances in 9; rate 10 or more always passes when adenable is
        // "adon".
        if (Act.ActData.GetString("adenable") == "adon" && UnityEngine.Random.Range(1,10) < rate)
        {
            try
            {
                // A margin failure surfaces here as an exception and turns into a false result.
                SetUniWebViewMargin();
                Ad.Extension.AdDebug.Log("ActAd: Display OK");
                return true;
            }
            catch(Exception e)
            {
                Ad.Extension.AdDebug.LogWarning("ActPackage------->" + e.Message);
                return false;
            }
        }
        else
        {
            Debug.Log("ActAd: dont Displayed");
            return false;
        }
    }

    /// <summary>
    ///     Fit webview size
    /// </summary>
    void SetUniWebViewMargin()
    {
        Canvas.ForceUpdateCanvases();
        Vector2 min = webviewbase.offsetMin;
        Vector2 max = webviewbase.offsetMax;

        // offsetMin gives the left and bottom insets directly; offsetMax is negative for an inset
        // from the top-right corner, so its sign is dropped, e.g. offsetMax (-20, -40) gives right
        // 20 and top 40.
        int left    = (int)min.x;
        int bottom  = (int)min.y;
        int right   = Mathf.Abs((int)max.x);
        int top     = Mathf.Abs((int)max.y);

        try
        {
            webviewobj.SetMargins(left, top, right, bottom);
        }
        catch (System.Exception)
        {
            // Clearing isinit makes Show and Close refuse until Load succeeds again.
            isinit = false;
            throw new Exception();
        }        
    }

    /// <summary>
    /// GetAccessURL
    /// </summary>
    string GetAccessURL()
    {
        string serverfid = "10209";
        // The base URL loses a trailing slash and every occurrence of "summer" before the path and
        // query are appended; unique_id is the decrypted PlayerPrefs value.
        return PublicMethod.StringBuild(
                                                ServerExamination.BaseURL.TrimEnd('/').Replace("summer",string.Empty),
                                                "api/escape/actpackage.php",
                                                "?fid=", serverfid,
                                                "&os=", "android",
                                                "&version=", "101",
                                                "&unique_id=", Crypt.Decrypt(PlayerPrefs.GetString("クッキー"))
                                                );
    }

    /// <summary>
    /// Load URL
    /// </summary>
    public void Load()
    {        
        try
        {
            webviewobj.LoadURLWithData(GetAccessURL());
            // Set only when the load request did not throw; completion of the load is tracked
            // separately by isloaded.
            isinit = true;
        }
        catch (System.Exception)
        {
            throw new Exception();
        }
    }

    /// <summary>
    /// Show actPackage
    /// </summary>
    public void Show()
    {
        if (!isinit)
        {
            DebugEx.AdLogWarning("ActPackage--->Init Err!!");
            return;
        }
        if(!isloaded)
        {
            DebugEx.AdLogWarning("ActPackage--->Load Err!!");
            return;
        }
        
        IsShow = true;
        OnShow?.Invoke();
    }

    /// <summary>
    /// Close actPackage
    /// </summary>
    public void Close()
    {        
        if (!isinit)
        {
            DebugEx.AdLogWarning("ActPackage--->Init Err!!");
            return;
        }
        if (!isloaded)
        {
            DebugEx.AdLogWarning("ActPackage--->Load Err!!");
            return;
        }
        
        IsShow = false;
        OnClose?.Invoke();
    }

    /// <summary>
    /// Reload
    /// </summary>
    public void Reload()
    {
        // Requests the same URL again; isloaded keeps its old value until the next load or error
        // callback.
        Load();
    }

    /// <summary>
    /// Loaded WebView
    /// </summary>
    void Loaded(bool issuccess, string message)
    {
        // A failed load clears isloaded, so a page that loaded before and then reports an error
        // can no longer be shown or closed.
        isloaded = issuccess;
        OnLoaded?.Invoke(issuccess, message);
    }

    /// <summary>
    /// Invoke JS Event
    /// </summary>
    void JSEvent(string message)
    {
        OnJSEvent?.Invoke(message);
    }

    void OnLoadReceiver(string message)
    {
        Ad.Extension.AdDebug.Log(string.Format("actpacage---------->OnLoadReceiver[{0}]", message));        

        Loaded(true, message);

        // Show webview
        IsShow = autoshow;
    }

    void OnErrReceiver(string message)
    {
        Ad.Extension.AdDebug.Log(string.Format("actpacage---------->OnErrReceiver[{0}]", message));

        Loaded(false, message);
    }

    void OnJSReceiver(string message)
    {
        Ad.Extension.AdDebug.Log(string.Format("actpacage---------->OnJSReceiver[{0}]", message));

        JSEvent(message);
    }
}
