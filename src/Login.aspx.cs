/*
 * Single-user sign-in for the site, separate from the membership pages under Account. Login checks
 * the name and password against the Users table and, under the application lock, gives the one
 * application-wide login slot to this session; Odhlas releases it. The Application and Session
 * flags set here are the ones Global initialises and SiteMaster displays.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;

namespace BP_V1
{
    public partial class _Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected void Login(object sender, EventArgs e)
        {
            // Parameters keep the typed text out of the SQL string.
            SqlDataSource_Login.SelectCommand = "SELECT * FROM [Users] WHERE [Meno] = @Meno AND [Heslo] = @Heslo";
            SqlDataSource_Login.SelectParameters.Clear();
            SqlDataSource_Login.SelectParameters.Add("Meno", TextBox_MENO.Text);
            SqlDataSource_Login.SelectParameters.Add("Heslo", TextBox_HESLO.Text);
            DataView tabulka = (DataView)SqlDataSource_Login.Select(DataSourceSelectArguments.Empty);
            
            // Exactly one matching row is required; zero rows or several rows both count as a
            // wrong name or password.
            if (tabulka.Count == 1)
            {
                Application.Lock();
                // Only one session may be logged in at a time, so the slot is granted only when it
                // is free and this session is not yet logged in.
                if ((bool)Application["Loged"] == false && (bool)Session["loged"]==false)
                {
                    Application["Loged"] = true;
                    Session["loged"] = true;
                    Application["Loged_Name"] = TextBox_MENO.Text;
                    
                    Label_ERR_MSG.Visible = false;
                    Button_Login.BackColor = Color.Green;
                }
                else
                {
                    { 
                        // If this session already holds the login, a repeat sign-in changes
                        // nothing. Otherwise another session holds it, and the busy message is
                        // shown.
                        if((bool)Session["loged"]==false)
                        {
                            Label_ERR_MSG.Visible = true;
                            Label_ERR_MSG.Text = "neni mozne prihlasit server spravuje niekto iny";
                            Button_Login.BackColor = Color.Red;
                        }
                    }
                }
                Application.UnLock();
            }
            else
            {
                Label_ERR_MSG.Visible = true;
                Label_ERR_MSG.Text = "Chybné heslo alebo prihlasovacie meno";
                Button_Login.BackColor = Color.Red;
            }
            
        }

        /// <summary>
        /// Only the session that is logged in can log out, so another session cannot clear the slot
        /// through this handler.
        /// </summary>
        protected void Odhlas(object sender, EventArgs e)
        {
            if((bool)Session["loged"] )
            {
                Session["loged"] = false;
                Application["Loged"] = false;
                Button_Login.BackColor = Color.Silver;
                Label_ERR_MSG.Visible = false;
            }
        }
    }
}
