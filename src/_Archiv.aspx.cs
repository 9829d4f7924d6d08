/*
 * Charts archived readings from the ArchyvTeploty table between two date-hours, chosen with two
 * calendars and two dropdowns, through SqlDataSource1 into Chart1, while six checkboxes show or
 * hide six chart series. The session keys OD, DO, TimeOD and TimeDO carry the chosen range across
 * requests: Chart1_Load and zmena1/zmena2 write them, and Page_Load reads them back when Calendar1
 * has no selection. The page's Load runs before the chart's Load event, so within one request
 * Chart1_Load's range query replaces the query Page_Load set.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace BP_V1
{
    public partial class _Archiv : System.Web.UI.Page
    {
       

        protected void Page_Load(object sender, EventArgs e)
        {

                String Od;
                // A SelectedDate in year 0001 is DateTime.MinValue, which means Calendar1 has no
                // date yet; the range is then restored from session, so all four keys must already
                // have been stored by an earlier request.
                if (Calendar1.SelectedDate.ToString("yyyy") == "0001")
                {
                    Od = (String)Session["OD"];
                    Calendar1.SelectedDate = DateTime.ParseExact(Od, "MM.dd.yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    Od = (String)Session["DO"];
                    Calendar2.SelectedDate = DateTime.ParseExact(Od, "MM.dd.yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // The indexes come back as boxed ints, which is how Chart1_Load and
                    // zmena1/zmena2 store them.
                    DropDownList1.SelectedIndex = (int)Session["TimeOD"];
                    DropDownList2.SelectedIndex = (int)Session["TimeDO"];
                }

            Chart1.Legends.Add("pokus");
            // This fixed-window query runs on each load, before Chart1_Load clears it and sets its
            // own command and parameters later in the same request.
            SqlDataSource1.SelectCommand = "SELECT * FROM [ArchyvTeploty] WHERE [Time] > '" + "4.28.1991 00:00:00" + "' AND [Time] < '" + "4.28.1991 01:00:00" + "'";
            SqlDataSource1.Select(DataSourceSelectArguments.Empty);


        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            
        }
        protected void Chart1_Load(object sender, EventArgs e)
        {
            
            // Each SpustiT call ties one checkbox to one series by fixed position, CheckBox1 to
            // Series[0] through CheckBox6 to Series[5], so the chart must define at least six
            // series.
            SpustiT1(sender, e);
            SpustiT2(sender, e);
            SpustiT3(sender, e);
            SpustiT4(sender, e);
            SpustiT5(sender, e);
            SpustiT6(sender, e);
           
            // The dates are stored as "MM.dd.yyyy" strings and read back in Page_Load in that
            // same format, whatever the server culture.
            Session["OD"] = Calendar1.SelectedDate.ToString("MM.dd.yyyy");
            Session["DO"] = Calendar2.SelectedDate.ToString("MM.dd.yyyy");

            // The assignment expression yields the stored boxed int, and unboxing it gives the
            // query the same value that went into session.
            int odIndex = (int)(Session["TimeOD"] = DropDownList1.SelectedIndex);
            int doIndex = (int)(Session["TimeDO"] = DropDownList2.SelectedIndex);

            // Both bounds are inclusive, so readings stamped exactly at the start or end hour are
            // shown.
            SqlDataSource1.SelectCommand = "SELECT * FROM [ArchyvTeploty] WHERE [Time] >= @Od AND [Time] <= @Do";
            SqlDataSource1.SelectParameters.Clear();
            // The dropdown index is added as hours to midnight of the chosen day: index 3 gives
            // 03:00 on that day, and index 0 gives midnight.
            SqlDataSource1.SelectParameters.Add("Od", DbType.DateTime, Calendar1.SelectedDate.AddHours(odIndex).ToString());
            SqlDataSource1.SelectParameters.Add("Do", DbType.DateTime, Calendar2.SelectedDate.AddHours(doIndex).ToString());
            SqlDataSource1.Select(DataSourceSelectArguments.Empty);
           
        }

        /// <summary>
        /// An unchecked series is painted Transparent and left out of the legend, not removed, so
        /// every series keeps its index.
        /// </summary>
        protected void SpustiT1(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
            {
                Chart1.Series[0].IsVisibleInLegend = true;
                Chart1.Series[0].Color = System.Drawing.Color.Red;
            }
            else
            {
                Chart1.Series[0].IsVisibleInLegend = false;
                Chart1.Series[0].Color = System.Drawing.Color.Transparent;
            }
        }
        /// <summary>
        /// Same pattern as SpustiT1, with CheckBox2 driving Series[1] in green.
        /// </summary>
        protected void SpustiT2(object sender, EventArgs e)
        {
            if (CheckBox2.Checked)
            {
                Chart1.Series[1].IsVisibleInLegend = true;
                Chart1.Series[1].Color = System.Drawing.Color.Green;
            }
            else
            {
                Chart1.Series[1].IsVisibleInLegend = false;
                Chart1.Series[1].Color = System.Drawing.Color.Transparent;
            }
        }
        protected void SpustiT3(object sender, EventArgs e)
        {
            if (CheckBox3.Checked)
            {
                Chart1.Series[2].IsVisibleInLegend = true;
                Chart1.Series[2].Color = System.Drawing.Color.Blue;
            }
            else
            {
                Chart1.Series[2].IsVisibleInLegend = false;
                Chart1.Series[2].Color = System.Drawing.Color.Transparent;
            }
        }
        protected void SpustiT4(object sender, EventArgs e)
        {
            if (CheckBox4.Checked)
            {
                Chart1.Series[3].IsVisibleInLegend = true;
                Chart1.Series[3].Color = System.Drawing.Color.Yellow;
            }
            else
            {
                Chart1.Series[3].IsVisibleInLegend = false;
                Chart1.Series[3].Color = System.Drawing.Color.Transparent;
            }
        }
        protected void SpustiT5(object sender, EventArgs e)
        {
            if (CheckBox5.Checked)
            {
                Chart1.Series[4].IsVisibleInLegend = true;
                Chart1.Series[4].Color = System.Drawing.Color.Black;
            }
            else
            {
                Chart1.Series[4].IsVisibleInLegend = false;
                Chart1.Series[4].Color = System.Drawing.Color.Transparent;
            }
        }
        /// <summary>
        /// Last of the six toggles: CheckBox6 drives Series[5].
        /// </summary>
        protected void SpustiT6(object sender, EventArgs e)
        {
            if (CheckBox6.Checked)
            {
                Chart1.Series[5].IsVisibleInLegend = true;
                Chart1.Series[5].Color = System.Drawing.Color.NavajoWhite;
            }
            else
            {
                Chart1.Series[5].IsVisibleInLegend = false;
                Chart1.Series[5].Color = System.Drawing.Color.Transparent;
            }
        }
        protected void ListView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the new index as soon as it changes, under the key Page_Load restores from, so
        /// the choice carries over to later requests.
        /// </summary>
        protected void zmena1(object sender, EventArgs e)
        {
            Session["TimeOD"] = DropDownList1.SelectedIndex;
        }
        protected void zmena2(object sender, EventArgs e)
        {
            Session["TimeDO"] = DropDownList2.SelectedIndex;
        }
    }
}
