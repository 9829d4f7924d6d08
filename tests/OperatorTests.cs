/*
 * Logs the operator in and out through the login page's own form, on a Users table reset before
 * each test. It checks that one session holds the login until it logs out, and that a wrong
 * password is refused.
 */
using Xunit;

namespace BP_V1.Tests;

public class OperatorTests
{
    /// <summary>
    /// The login button turns green in the page only after a successful login.
    /// </summary>
    const string Green = "id=\"ctl00_MainContent_Button_Login\" style=\"background-color:Green;\"";

    static string LogIn(Browser browser, string password)
    {
        browser.Get("Login.aspx");
        return browser.Post("Login.aspx", ("ctl00$MainContent$TextBox_MENO", "operator"), ("ctl00$MainContent$TextBox_HESLO", password),
            ("ctl00$MainContent$Button_Login", "Prihlásiť"));
    }

    static void LogOut(Browser browser)
    {
        browser.Get("Login.aspx");
        browser.Post("Login.aspx", ("ctl00$MainContent$Button_Odhlasit", "Odhlásiť"));
        Assert.Equal(200, (int)browser.Response.StatusCode);
    }

    /// <summary>
    /// xUnit runs the constructor before each test, so each test starts with one user, "operator",
    /// whose password is "tajne".
    /// </summary>
    public OperatorTests() => Site.Sql("DELETE FROM Users; INSERT INTO Users ([Meno], [Heslo]) VALUES ('operator', 'tajne');");

    [Fact]
    public void OneSessionHoldsTheLoginUntilItLogsOut()
    {
        Browser first = new(), second = new();
        Assert.Contains(Green, LogIn(first, "tajne"));
        Assert.Contains("prihlásený používatel:operator", first.Get("Control.aspx"));
        // A second session is refused while the first still holds the login.
        Assert.Contains("neni mozne prihlasit server spravuje niekto iny", LogIn(second, "tajne"));
        LogOut(first);
        Assert.Contains(Green, LogIn(second, "tajne"));
        LogOut(second);
        // After logging out, the master page asks the user to log in again.
        Assert.Contains("prihlas sa", second.Get("Control.aspx"));
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        string page = LogIn(new Browser(), "zle");
        Assert.Contains("Chybné heslo alebo prihlasovacie meno", page);
        Assert.DoesNotContain(Green, page);
    }

    [Fact]
    public void SettingsButtonReturnsThePage()
    {
        var browser = new Browser();
        browser.Get("Setings.aspx");
        string page = browser.Post("Setings.aspx", ("ctl00$MainContent$Button1", "Uložiť"));
        Assert.Equal(200, (int)browser.Response.StatusCode);
        Assert.Contains("ctl00_MainContent_TextBox4", page);
    }
}
