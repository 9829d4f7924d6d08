/*
 * Checks the archive page's chart by counting the points of the SVG polyline drawn in a series'
 * colour. Calendar clicks are posted as the calendar's own postbacks, and each post carries all
 * six check boxes so that every series stays selected unless a test leaves one out. The readings
 * come from the Teploty table: one test waits for a reading saved today, the other writes its own.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace BP_V1.Tests;

public class ArchiveTests
{
    const string Page = "_Archiv.aspx";
    /// <summary>
    /// Unchecked boxes are simply missing from a form post, so each post must list the ones that
    /// stay checked.
    /// </summary>
    static readonly (string, string)[] AllChecked = Enumerable.Range(1, 6).Select(i => ($"ctl00$MainContent$CheckBox{i}", "on")).ToArray();

    // The points of the series drawn in this colour, or null where none is drawn.
    static int? Points(string page, string color)
    {
        Match line = Regex.Match(page, $"<polyline class=\"series\" fill=\"none\" stroke=\"{color}\" points=\"([^\"]*)\"");
        // Counts the space-separated "x,y" pairs, so "0,300 600,0" gives 2.
        return line.Success ? line.Groups[1].Value.Split(' ', StringSplitOptions.RemoveEmptyEntries).Length : null;
    }

    // Picks a day on a calendar as a click on it does.
    static void Pick(Browser browser, int calendar, DateTime day) =>
        browser.Post(Page, [("__EVENTTARGET", $"ctl00$MainContent$Calendar{calendar}"), ("__EVENTARGUMENT", (day - new DateTime(2000, 1, 1)).Days.ToString()), .. AllChecked]);

    [Fact]
    public void ChartShowsTheSavedReadingsInTheCheckedSeries()
    {
        var browser = new Browser();
        Site.Until(() => Site.Sql($"SELECT count(*) FROM Teploty WHERE [Time] >= '{DateTime.Today:yyyy-MM-dd}'"), n => n != "0");
        browser.Get(Page);
        // Ending the range tomorrow keeps today's readings inside it.
        Pick(browser, 2, DateTime.Today.AddDays(1));
        string page = browser.Post(Page, [("ctl00$MainContent$Button1", "Zobraziť"), .. AllChecked]);
        Assert.True(Points(page, "Red") > 0);
        Assert.True(Points(page, "Green") > 0);

        // A postback raised by CheckBox2 without its field unchecks it; its Green series and its
        // T2 legend entry then disappear, while Red (T1) stays.
        page = browser.Post(Page, [("__EVENTTARGET", "ctl00$MainContent$CheckBox2"), .. AllChecked.Where(box => box.Item1 != "ctl00$MainContent$CheckBox2")]);
        Assert.Null(Points(page, "Green"));
        Assert.True(Points(page, "Red") > 0);
        Assert.DoesNotContain(">T2</li>", page);
        Assert.Contains(">T1</li>", page);
    }

    [Fact]
    public void RangeIncludesItsBoundsAndIsKeptForTheSession()
    {
        // A day of this month's calendar other than today, so that no reading of this run falls in it.
        DateTime day = DateTime.Today.AddDays(DateTime.Today.Day > 1 ? -1 : 1);
        string date = day.ToString("yyyy-MM-dd");
        // Each pair of readings sits one second outside and exactly on a bound. With 05:00 to
        // 06:00 chosen, only the two on the bounds may show, which proves that both bounds are
        // included.
        Site.Sql($"DELETE FROM Teploty WHERE [Time] LIKE '{date}%'; INSERT INTO Teploty VALUES " +
            $"('{date} 04:59:59', 1, 1, 1, 1, 1, 1, 1), ('{date} 05:00:00', 2, 2, 2, 2, 2, 2, 2), " +
            $"('{date} 06:00:00', 3, 3, 3, 3, 3, 3, 3), ('{date} 06:00:01', 4, 4, 4, 4, 4, 4, 4);");
        var browser = new Browser();
        browser.Get(Page);
        Pick(browser, 1, day);
        Pick(browser, 2, day);
        string page = browser.Post(Page, [("ctl00$MainContent$DropDownList1", "05:00"), ("ctl00$MainContent$DropDownList2", "06:00"),
            ("ctl00$MainContent$Button1", "Zobraziť"), .. AllChecked]);
        Assert.Equal(2, Points(page, "Red"));

        // A plain GET with no post still draws the same two points and keeps both times selected,
        // so the range is held in the session.
        page = browser.Get(Page);
        Assert.Equal(2, Points(page, "Red"));
        Assert.Contains("<option selected=\"selected\" value=\"05:00\">", page);
        Assert.Contains("<option selected=\"selected\" value=\"06:00\">", page);
    }
}
