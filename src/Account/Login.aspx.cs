/*
 * Login page that passes the current ReturnUrl on to the registration link, so registering leads
 * to the same target.
 */
using System;
using System.Web;
using System.Web.UI;

namespace BP_V1.Account
{
    public partial class Login : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
