/*
 * Hosts a web view ad page on this GameObject. Init adds the view and starts loading the page; it
 * must run before Show or Hide, which only toggle the view's visibility.
 */
using UnityEngine;

namespace Ad.Crew
{
    public class CrewAd : MonoBehaviour
    {
        WebViewObject webviewobj;
    
        public bool IsLoaded { get; private set; }
        public void Init(AdSettings.Crew.AdCrewSettings setting)
        {
            webviewobj = gameObject.AddComponent<WebViewObject>();
            // The first message callback sets IsLoaded false and the second sets it true, so
            // IsLoaded reflects whichever report came last.
            webviewobj.Init(null, true, string.Empty, message => IsLoaded = false, message => IsLoaded = true, true);
            webviewobj.LoadURLWithData(GetAccessURL());
        }

        private string GetAccessURL()
        {
            string appName = "android";
            // For a base URL B, this joins the parts into B/template/android_crew.html.
            string url = PublicMethod.StringBuild(ServerExamination.BaseURL, "/template/", appName, "_crew.html");
            Debug.Log("CrewURL------>URL：" + url);
            return url;
        }

        public void Show()
        {
            webviewobj.SetVisibility(true);
        }

        public void Hide()
        {
            webviewobj.SetVisibility(false);
        }
    }
}
