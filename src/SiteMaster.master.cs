/*
 * Master page that shows, on every page, who holds the application-wide login.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace BP_V1
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The name comes from application state, so every visitor sees the same user, or the
            // sign-in prompt when the slot is free.
            if ((bool)Application["Loged"]) Label_Prihlaseny.Text = "prihlásený používatel:"+(string)Application["Loged_Name"]; else Label_Prihlaseny.Text = "prihlas sa";
        }

        protected void NavigationMenu_MenuItemClick(object sender, MenuEventArgs e)
        {
        }
    }
}
