/*
 * Start page whose image buttons each send the browser to another section of the site by a server
 * redirect. Each handler passes a fixed path through String.Format. The path has no placeholder,
 * so the extra argument is ignored and the path is used unchanged.
 */
using System;
using System.Web.UI;

namespace BP_V1 {
    public partial class _Default : Page {
        protected void Page_Load(object sender, EventArgs e) {
        }

        protected void Button1_Click(Object sender, EventArgs e)
        {
                // Goes to the same target as GoToMonitor.
                Response.Redirect(String.Format("~/Monitoring.aspx", "_blank"));    
        }
        protected void GoToMonitor(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect(String.Format("~/Monitoring.aspx", "_blank"));
        }
        protected void GoToLogin(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Goes to the root Login page, not the one under Account.
            Response.Redirect(String.Format("~/Login.aspx", "_blank"));
        }
        protected void GoToArchiv(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect(String.Format("~/_Archiv.aspx", "_blank"));
        }
        protected void GoToNastavenia(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect(String.Format("~/Setings.aspx", "_blank"));
        }
        protected void GoToControl(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect(String.Format("~/Control.aspx", "_blank"));
        }
    }
    
}
