/*
 * Password change page whose ChangePassword control does all the work; Page_Load is empty.
 */
using System;
using System.Web.UI;

namespace BP_V1.Account
{
    public partial class ChangePassword : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
