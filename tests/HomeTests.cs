/*
 * Checks the home page's five image buttons and the master page's greeting while nobody is logged
 * in.
 */
using Xunit;

namespace BP_V1.Tests;

public class HomeTests
{
    [Theory]
    [InlineData(1, "/Monitoring.aspx")]
    [InlineData(2, "/Login.aspx")]
    [InlineData(3, "/_Archiv.aspx")]
    [InlineData(4, "/Setings.aspx")]
    [InlineData(5, "/Control.aspx")]
    public void EachButtonRedirectsToItsPage(int button, string page)
    {
        var browser = new Browser();
        browser.Get("Default.aspx");
        // An image button's click is posted as its name with ".x" and ".y" click coordinates.
        browser.Post("Default.aspx", ($"ctl00$MainContent$ImageButton{button}.x", "5"), ($"ctl00$MainContent$ImageButton{button}.y", "5"));
        Assert.Equal(302, (int)browser.Response.StatusCode);
        Assert.Equal(page, browser.Location);
    }

    [Fact]
    public void MasterPageAsksToLogInWhileNobodyIs()
    {
        Assert.Contains("<span id=\"ctl00_Label_Prihlaseny\">prihlas sa</span>", new Browser().Get(""));
        // Other pages share the master page and its navigation menu.
        Assert.Contains("ctl00_NavigationMenu", new Browser().Get("Control.aspx"));
    }
}
