// Stand-in for the Chart web control of System.Web.DataVisualization, which neither Mono nor NuGet has.
// It binds its data source, draws each series that is not Transparent as an SVG line in its colour,
// and lists in a legend the series whose IsVisibleInLegend is set.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;

namespace System.Web.UI.DataVisualization.Charting
{
    public class Series
    {
        public Series() { IsVisibleInLegend = true; }
        public string Name { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public Color Color { get; set; }
        public bool IsVisibleInLegend { get; set; }
        internal readonly List<PointF> Points = new List<PointF>();
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class LegendCollection : Collection<Legend>
    {
        public Legend Add(string name)
        {
            Legend legend = new Legend { Name = name };
            Add(legend);
            return legend;
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class Chart : DataBoundControl
    {
        const int SvgWidth = 600, SvgHeight = 300;
        readonly Collection<Series> series = new Collection<Series>();
        readonly LegendCollection legends = new LegendCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public Collection<Series> Series { get { return series; } }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LegendCollection Legends { get { return legends; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        // The chart keeps no rows in view state, so it binds on every request.
        protected override void OnLoad(EventArgs e)
        {
            RequiresDataBinding = true;
            base.OnLoad(e);
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            foreach (Series s in series) s.Points.Clear();
            if (data == null) return;
            foreach (object row in data)
                foreach (Series s in series)
                    s.Points.Add(new PointF(ToNumber(DataBinder.GetPropertyValue(row, s.XValueMember)),
                                            ToNumber(DataBinder.GetPropertyValue(row, s.YValueMembers))));
        }

        static float ToNumber(object value)
        {
            // A DateTime becomes days before or after today here, where the real Chart stores it
            // as an OLE Automation date.
            return value is DateTime ? (float)((DateTime)value - DateTime.Today).TotalDays : Convert.ToSingle(value);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            List<Series> drawn = series.Where(s => s.Color != Color.Transparent).ToList();
            List<PointF> all = drawn.SelectMany(s => s.Points).ToList();
            // This stub writes inline SVG of a fixed 600 by 300 size and ignores Width and Height,
            // where the real Chart renders an image.
            writer.Write("<svg width=\"{0}\" height=\"{1}\">", SvgWidth, SvgHeight);
            if (all.Count > 0)
            {
                float minX = all.Min(p => p.X), spanX = Math.Max(all.Max(p => p.X) - minX, float.Epsilon);
                float minY = all.Min(p => p.Y), spanY = Math.Max(all.Max(p => p.Y) - minY, float.Epsilon);
                foreach (Series s in drawn)
                    writer.Write("<polyline class=\"series\" fill=\"none\" stroke=\"{0}\" points=\"{1}\"><title>{2}</title></polyline>",
                        ColorTranslator.ToHtml(s.Color),
                        string.Join(" ", s.Points.Select(p => string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "{0:0.#},{1:0.#}",
                            (p.X - minX) / spanX * SvgWidth, SvgHeight - (p.Y - minY) / spanY * SvgHeight))),
                        HttpUtility.HtmlEncode(s.Name));
            }
            writer.Write("</svg>");
            if (legends.Count == 0) return;
            writer.Write("<ul class=\"legend\">");
            foreach (Series s in series.Where(s => s.IsVisibleInLegend))
                writer.Write("<li style=\"color:{0}\">{1}</li>", ColorTranslator.ToHtml(s.Color), HttpUtility.HtmlEncode(s.Name));
            writer.Write("</ul>");
        }
    }
}
