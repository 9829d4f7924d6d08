namespace BP_V1
{
    public partial class _Login
    {
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource_Login;

        protected global::System.Web.UI.WebControls.Label Label_ERR_MSG;

        protected global::System.Web.UI.WebControls.TextBox TextBox_MENO;

        protected global::System.Web.UI.WebControls.TextBox TextBox_HESLO;

        protected global::System.Web.UI.WebControls.Button Button_Login;

        protected global::System.Web.UI.WebControls.Button Button_Odhlasit;
    }
}
