/*
 * Checks ActPackage through Program.Build. The tests cover when EnableDisplay says yes and how it
 * sets the margins, and that Show and Close act only after a successful Load and raise their
 * events in order. They also check that a failed load blocks Show until Reload succeeds, and that
 * a page message reaches OnJSEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Build rewrites shared static stores each time, so the assembly attribute makes these tests run
/// one at a time.
/// </summary>
public class ActPackageTests
{
    /// <summary>
    /// This is the address that the first successful load reports through OnLoaded; its unique_id
    /// equals the second entry of Args.
    /// </summary>
    const string URL = "http://localhost/api/escape/actpackage.php?fid=10209&os=android&version=101&unique_id=abc";
    static readonly string[] Args = { "http://localhost/summer", "abc", "adon", "10" };

    [Fact]
    public void EnableDisplayFitsTheWebviewOnlyWhenSwitchedOnAndLikely()
    {
        ActPackage package = Program.Build(Args);
        WebViewObject webview = package.gameObject.GetComponent<WebViewObject>();

        Assert.True(package.EnableDisplay());
        // Margins follow the RectTransform offsets: left 10 is offsetMin.x, top 40 is
        // -offsetMax.y, right 30 is -offsetMax.x and bottom 20 is offsetMin.y.
        Assert.Equal(new[] { 10, 40, 30, 20 }, webview.Margins);
        // Setting adenable to adoff, or lowering actadrate from 10 to 1, makes EnableDisplay
        // false.
        Assert.False(Program.Build(new[] { "http://localhost/summer", "abc", "adoff", "10" }).EnableDisplay());
        Assert.False(Program.Build(new[] { "http://localhost/summer", "abc", "adon", "1" }).EnableDisplay());
    }

    [Fact]
    public void ShowAndCloseWorkOnlyAfterALoad()
    {
        ActPackage package = Program.Build(Args);
        Canvas canvas = package.gameObject.GetComponent<Canvas>();
        WebViewObject webview = package.gameObject.GetComponent<WebViewObject>();
        List<string> seen = new List<string>();
        package.OnLoaded += (success, message) => seen.Add(success + " " + message);
        package.OnShow += () => seen.Add("show");
        package.OnClose += () => seen.Add("close");

        package.Show();
        // A Show before any Load leaves both the canvas and the webview hidden and raises no
        // OnShow, as the final list confirms.
        Assert.False(canvas.enabled || webview.GetVisibility());
        package.Load();
        package.Show();
        Assert.True(canvas.enabled && webview.GetVisibility());
        package.Close();
        Assert.False(canvas.enabled || webview.GetVisibility());
        Assert.Equal(new[] { "True " + URL, "show", "close" }, seen);
    }

    [Fact]
    public void AFailedLoadBlocksShowUntilAReloadSucceeds()
    {
        // An empty server address makes the first Load report false.
        ActPackage package = Program.Build(new[] { "", "abc", "adon", "10" });
        List<bool> loads = new List<bool>();
        package.OnLoaded += (success, message) => loads.Add(success);

        package.Load();
        package.Show();
        Assert.False(package.IsShow);
        // Setting the address before Reload lets the second load report true and Show succeed.
        ServerExamination.BaseURL = "http://localhost/summer";
        package.Reload();
        package.Show();
        Assert.True(package.IsShow);
        Assert.Equal(new[] { false, true }, loads);
    }

    [Fact]
    public void APageMessageReachesOnJSEvent()
    {
        ActPackage package = Program.Build(Args);
        string received = null;
        package.OnJSEvent += message => received = message;

        package.gameObject.GetComponent<WebViewObject>().CallFromJS("close");
        Assert.Equal("close", received);
    }
}
