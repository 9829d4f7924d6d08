using System.Text.RegularExpressions;
using Xunit;

namespace BP_V1.Tests;

public class MonitoringTests
{
    static string Text(string page, string id) => Regex.Match(page, $"id=\"ctl00_MainContent_{id}\">([^<]*)<").Groups[1].Value;

    static string Color(string page, string id) => Regex.Match(page, $"id=\"ctl00_MainContent_{id}\" style=\"background-color:(\\w+)").Groups[1].Value;

    // Established connections to the PLC stand-in's port 502 (01F6 in /proc/net/tcp).
    static int PlcConnections() => File.ReadLines("/proc/net/tcp").Count(line =>
        line.Split(' ', StringSplitOptions.RemoveEmptyEntries) is [_, _, var remote, "01", ..] && remote.EndsWith(":01F6"));

    // Waits until the thread saves a reading stamped after this moment. It tries the database every half minute, and a
    // try may first take a dead connection that the pages left in SqlClient's pool.
    static void SavesAgain()
    {
        string now = Site.Sql("SELECT datetime('now', 'localtime')");
        Site.Until(() => Site.Sql($"SELECT count(*) FROM Teploty WHERE [Time] > '{now}'"), n => n != "0", 120);
    }

    [Fact]
    public void PageShowsThePlcRegistersAndTheThreadSavesTheTemperatures()
    {
        Site.Plc("1=215", "2=180", "3=350", "4=120", "5=260", "6=240", "7=199", "9=40", "10=300", "22=256", "32=256");
        var browser = new Browser();
        string page = Site.Until(() => browser.Get("Monitoring.aspx"), p => Text(p, "Label_Okolie").Contains("19.9°C"));

        Assert.Equal("21.5°C", Text(page, "Label_Teplota_Vyvijaca_Par"));
        Assert.Equal("18°C", Text(page, "Label_Teplota_Zasobnik_Vody"));
        Assert.Equal("35°C ; ", Text(page, "Label_Teplota_Produkt"));
        Assert.Equal("12°C", Text(page, "Label_Teplota_Zasobniku_Fridexu"));
        Assert.Equal("26°C", Text(page, "Label_Teplota_Vstup_Chladica"));
        Assert.Equal("24°C", Text(page, "Label_Teplota_Vystup_Chladica"));
        Assert.Equal("0.66%", Text(page, "Label_Vystupna_cast_uroven"));
        Assert.Equal("0.52kPa", Text(page, "Label_Tlak_V_Destilacnej_Banke"));
        // Register 32: its high byte runs the coolant pump, its low byte (the valve) is clear.
        Assert.Equal(("Green", "Silver"), (Color(page, "Button_Cerpadlo_Fridex_ON"), Color(page, "Button_Cerpadlo_Fridex_OFF")));
        Assert.Equal(("Silver", "Red"), (Color(page, "Button_Ventil_ON"), Color(page, "Button_Ventil_OFF")));
        // Register 22's high byte is the boiler's level limit; register 23 (the tank's) is clear.
        Assert.DoesNotContain("Image_Vyvijac_Hladina", page);
        Assert.Contains("Image_Zasobnik_Hladina", page);

        Site.Until(() => Site.Sql("SELECT count(*) FROM Teploty WHERE T1 = 21.5 AND T2 = 18 AND T7 = 19.9 AND [Time] > datetime('now', 'localtime', '-1 minute')"), n => n != "0");
    }

    [Fact]
    public void TimerRefreshesTheValuesAfterThePlcRestartsWithOthers()
    {
        var browser = new Browser();
        string page = browser.Get("Monitoring.aspx");
        Site.Plc("1=300");
        Site.Until(() =>
        {
            browser.Page = page;
            return browser.Post("Monitoring.aspx", ("__EVENTTARGET", "ctl00$MainContent$Timer1"), ("__ASYNCPOST", "true"),
                ("ctl00$MainContent$ScriptManager1", "ctl00$MainContent$UpdatePanel1|ctl00$MainContent$Timer1"));
        }, delta => Text(delta, "Label_Teplota_Vyvijaca_Par") == "30°C");
    }

    [Fact]
    public void ThreadSavesAgainAfterTheDatabaseRestartsAndLeavesNoPlcConnectionOpen()
    {
        new Browser().Get("Monitoring.aspx");
        SavesAgain();
        int connections = PlcConnections();
        Site.SqlServer();
        SavesAgain();
        Assert.Equal(connections, PlcConnections());
    }

    [Fact]
    public void ThreadStartsFromASettingsFileWithoutAFinalLineEndAndWaitsForTheDatabase()
    {
        var browser = new Browser();
        Site.Plc("7=215");
        Site.Until(() => Text(browser.Get("Monitoring.aspx"), "Label_Okolie"), label => label.Contains("21.5°C"));
        Site.SqlServer("stop");
        File.WriteAllText(Site.Settings, File.ReadAllText(Site.Settings).TrimEnd());
        Site.RestartApplication();
        // The new application starts with 0°C and keeps it while it has no database.
        Site.Until(() => Text(browser.Get("Monitoring.aspx"), "Label_Okolie"), label => label.Contains(" 0°C"));
        // Longer than the 15 seconds for which SqlClient tries to open a connection.
        Thread.Sleep(TimeSpan.FromSeconds(20));
        Site.SqlServer();
        SavesAgain();
    }
}
