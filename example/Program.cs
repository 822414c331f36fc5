/*
 * Drives the ad components without a scene. Build puts the four arguments into shared static
 * stores, sets up an ActPackage on a new GameObject and wakes it. Main hooks the package's events,
 * then calls EnableDisplay, Load, Show and Close in that order, and finally builds a CrewAd and
 * shows and hides it.
 */
using System.Reflection;
using Ad.Crew;
using UnityEngine;

/// <summary>
/// The start: does the Unity host's part and drives the components as the game's other scripts would
/// </summary>
public static class Program
{
    /// <summary>
    /// Sets the server values from the arguments and builds the ActPackage as scene loading does
    /// </summary>
    public static ActPackage Build(string[] args)
    {
        // args needs at least four entries, or this throws IndexOutOfRangeException; args[3] is
        // later read as an int, so text that isn't a number counts as 0.
        ServerExamination.BaseURL = args[0];
        PlayerPrefs.SetString("クッキー", args[1]);
        Act.ActData.Set("adenable", args[2]);
        Act.ActData.Set("actadrate", args[3]);

        GameObject panel = new GameObject();
        Canvas canvas = panel.AddComponent<Canvas>();
        RectTransform webviewbase = panel.AddComponent<RectTransform>();
        // The tests check that these offsets become the webview margins left 10, top 40, right 30
        // and bottom 20.
        webviewbase.offsetMin = new Vector2(10, 20);
        webviewbase.offsetMax = new Vector2(-30, -40);

        ActPackage package = panel.AddComponent<ActPackage>();
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(ActPackage).GetField("canvas", flags).SetValue(package, canvas);
        typeof(ActPackage).GetField("webviewbase", flags).SetValue(package, webviewbase);
        // AddComponent does not call Awake, so it is invoked by hand here, after both private
        // fields are set.
        typeof(ActPackage).GetMethod("Awake", flags).Invoke(package, null);
        return package;
    }

    public static void Main(string[] args)
    {
        ActPackage package = Build(args);
        package.OnLoaded += (success, message) => Debug.Log("OnLoaded " + success + " " + message);
        package.OnShow += () => Debug.Log("OnShow");
        package.OnClose += () => Debug.Log("OnClose");
        package.OnJSEvent += message => Debug.Log("OnJSEvent " + message);

        Debug.Log("EnableDisplay " + package.EnableDisplay());
        package.Load();
        package.Show();
        package.Close();

        CrewAd crew = BuildCrew();
        Debug.Log("IsLoaded " + crew.IsLoaded);
        crew.Show();
        crew.Hide();
    }

    public static CrewAd BuildCrew()
    {
        CrewAd crew = new GameObject().AddComponent<CrewAd>();
        crew.Init(new AdSettings.Crew.AdCrewSettings());
        return crew;
    }
}
