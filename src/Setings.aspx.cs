/*
 * Settings page whose button only opens and closes the connection-string config file in the site
 * root.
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
    public partial class _Setings : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // FileMode.Open throws if the file is missing; the text boxes are not read and nothing
            // is written.
            System.IO.FileStream FS = new System.IO.FileStream(Server.MapPath("~/ConectionString.config"), System.IO.FileMode.Open);
            FS.Close();
        }
    }
}
