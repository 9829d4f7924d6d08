using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BP_V1.Tests;

// The site started by ./run.sh start, its SQL Server stand-in's database and its PLC stand-in.
public static class Site
{
    static readonly string Root = FindRoot(AppContext.BaseDirectory);

    static string FindRoot(string folder) =>
        File.Exists(Path.Combine(folder, "run.sh")) ? folder : FindRoot(Path.GetDirectoryName(folder));

    static string Run(string program, params string[] arguments)
    {
        var start = new ProcessStartInfo(program) { RedirectStandardOutput = true, WorkingDirectory = Root };
        foreach (string argument in arguments) start.ArgumentList.Add(argument);
        using Process process = Process.Start(start);
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output.Trim();
    }

    public static string Sql(string sql) => Run("sqlite3", Path.Combine(Root, "run/SP_V1.db"), sql);

    // Restarts the PLC stand-in with these holding registers (address=value).
    public static void Plc(params string[] registers) => Run(Path.Combine(Root, "run.sh"), ["plc", .. registers]);

    // Restarts the SQL Server stand-in, or with "stop" only stops it.
    public static void SqlServer(params string[] arguments) => Run(Path.Combine(Root, "run.sh"), ["sqlserver", .. arguments]);

    // Global's settings file, C:/SP_V1.txt in the server's working folder.
    public static readonly string Settings = Path.Combine(Root, "run/C:/SP_V1.txt");

    // A changed Web.config makes the server start the application anew; Application_Start runs on the next request.
    public static void RestartApplication() => File.SetLastWriteTimeUtc(Path.Combine(Root, "src/Web.config"), DateTime.UtcNow);

    // Asks again, for up to a minute or the seconds given, until the answer fits.
    public static T Until<T>(Func<T> ask, Func<T, bool> fits, int seconds = 60)
    {
        T answer = ask();
        for (var clock = Stopwatch.StartNew(); !fits(answer) && clock.Elapsed.TotalSeconds < seconds; answer = ask())
            Thread.Sleep(500);
        Assert.True(fits(answer), $"still not so: {answer}");
        return answer;
    }
}

// One browser session: its cookies, and the last page it was shown, whose hidden fields a post sends back.
public class Browser
{
    readonly HttpClient client = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/"),
        Timeout = TimeSpan.FromMinutes(3),
    };

    public string Page = "";
    public HttpResponseMessage Response;

    public string Location => Response.Headers.Location?.OriginalString;

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, path));

    public string Post(string path, params (string Name, string Value)[] fields)
    {
        var form = Regex.Matches(Page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var (name, value) in fields) form[name] = value;
        return Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(form) });
    }

    string Send(HttpRequestMessage request)
    {
        Response = client.Send(request);
        return Page = Response.Content.ReadAsStringAsync().Result;
    }
}
