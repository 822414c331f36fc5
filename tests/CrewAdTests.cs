/*
 * Checks that CrewAd.Init loads the crew page under the server address, that Show and Hide toggle
 * the webview, and that an empty address leaves the page unloaded.
 */
using Ad.Crew;
using Xunit;

public class CrewAdTests
{
    [Fact]
    public void InitLoadsTheCrewPageAndShowAndHideSwitchTheWebview()
    {
        ServerExamination.BaseURL = "http://localhost/summer";
        CrewAd crew = Program.BuildCrew();
        WebViewObject webview = crew.gameObject.GetComponent<WebViewObject>();

        Assert.Equal("http://localhost/summer/template/android_crew.html", webview.Url);
        Assert.True(crew.IsLoaded);
        crew.Show();
        Assert.True(webview.GetVisibility());
        crew.Hide();
        Assert.False(webview.GetVisibility());
        // Clearing the address makes a fresh CrewAd report IsLoaded false, and it also leaves
        // BaseURL empty for later tests.
        ServerExamination.BaseURL = string.Empty;
        Assert.False(Program.BuildCrew().IsLoaded);
    }
}
