namespace BP_V1
{
    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton3;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton4;

        protected global::System.Web.UI.WebControls.ImageButton ImageButton5;
    }
}
