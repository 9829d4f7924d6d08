namespace BP_V1
{
    public partial class _Archiv
    {
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart1;

        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox3;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox4;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox5;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox6;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.Calendar Calendar1;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        protected global::System.Web.UI.WebControls.Calendar Calendar2;

        protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    }
}
