/*
 * Drives the account pages as a browser would: registers a new user through the wizard, logs in
 * through the login form and changes the password, each step posting the page's own field names.
 * Sign-in is judged only by the auth cookie that the last response sets. xUnit builds a new
 * instance for each test, so each test gets its own random user name.
 */
using Xunit;

namespace BP_V1.Tests;

public class AccountTests
{
    const string Wizard = "ctl00$MainContent$RegisterUser$ctl02$";
    const string Change = "ctl00$MainContent$ChangeUserPassword$ChangePasswordContainerID$";
    /// <summary>
    /// For example "u3f2a9c1b": a "u" and the first eight hex digits of a new GUID.
    /// </summary>
    readonly string user = "u" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// A ".MONOAUTH=;" cookie clears the ticket, so only a non-empty value counts as signed in.
    /// Only the headers of the browser's last response are checked.
    /// </summary>
    static bool SignedIn(Browser browser) => browser.Response.Headers.TryGetValues("Set-Cookie", out var cookies) && cookies.Any(c => c.StartsWith(".MONOAUTH=") && !c.StartsWith(".MONOAUTH=;"));

    static Browser Register(string name, string returnUrl)
    {
        var browser = new Browser();
        string path = "Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl);
        // The GET fills Browser.Page, whose hidden fields (view state and the like) the next Post
        // sends back; without it the wizard post would not be accepted as a postback.
        browser.Get(path);
        browser.Post(path, (Wizard + "UserName", name), (Wizard + "Password", "Heslo#123"), (Wizard + "ConfirmPassword", "Heslo#123"),
            (Wizard + "Email", "operator@example.com"), (Wizard + "Question", "?"), (Wizard + "Answer", "!"),
            ("ctl00$MainContent$RegisterUser$CustomNavigationTemplateContainerID0$StepNextButtonButton", "Create User"));
        Assert.True(SignedIn(browser));
        return browser;
    }

    static Browser LogIn(string name, string password)
    {
        var browser = new Browser();
        browser.Get("Account/Login.aspx");
        browser.Post("Account/Login.aspx", ("ctl00$MainContent$LoginUser$UserName", name), ("ctl00$MainContent$LoginUser$Password", password),
            ("ctl00$MainContent$LoginUser$LoginButton", "Log In"));
        return browser;
    }

    [Fact]
    public void RegisteringSignsInAndReturnsOnlyToALocalUrl()
    {
        Assert.Equal("/Control.aspx", Register(user, "/Control.aspx").Location);
        // A fresh name is needed because the first call took the user's. The protocol-relative
        // "//elsewhere.example/" is not a local URL, so registration falls back to "/".
        Assert.Equal("/", Register(user + "x", "//elsewhere.example/").Location);
        // The login page passes its return URL on to the register link, encoded with a lowercase
        // "%2f".
        Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fControl.aspx\"", new Browser().Get("Account/Login.aspx?ReturnUrl=%2FControl.aspx"));
    }

    [Fact]
    public void RegisteredUserLogsInAndChangesThePassword()
    {
        Register(user, "/Setings.aspx");
        Assert.False(SignedIn(LogIn(user, "Nespravne#1")));
        Browser browser = LogIn(user, "Heslo#123");
        Assert.True(SignedIn(browser));

        browser.Get("Account/ChangePassword.aspx");
        browser.Post("Account/ChangePassword.aspx", (Change + "CurrentPassword", "Heslo#123"), (Change + "NewPassword", "Nove#4567"),
            (Change + "ConfirmNewPassword", "Nove#4567"), (Change + "ChangePasswordPushButton", "Change Password"));
        // The success step's Continue button is what redirects to the success page.
        browser.Post("Account/ChangePassword.aspx", ("ctl00$MainContent$ChangeUserPassword$SuccessContainerID$ContinuePushButton", "Continue"));
        Assert.Equal("/Account/ChangePasswordSuccess.aspx", browser.Location);
        Assert.True(SignedIn(LogIn(user, "Nove#4567")));
        // Once changed, the old password must no longer sign in.
        Assert.False(SignedIn(LogIn(user, "Heslo#123")));
    }
}
