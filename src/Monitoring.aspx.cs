/*
 * Read-only dashboard that copies the values Global's polling thread keeps in application state
 * onto labels, level images and button colours. Page_Load does all of this, so any postback, such
 * as one from the page's timer, shows the latest polled values. The unboxing casts work from the
 * first request because Application_Start seeds every flag read here with false.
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
    public partial class _Monitoring : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Prepisuj hodnoty z Application values na obrazovku monitoringu
            Label_Teplota_Zasobnik_Vody.Text = Convert.ToString(Application["TMP1"]) + "°C";
            // Until the first successful PLC read, the temperature keys still hold int 0, which
            // prints as "0".
            Label_Teplota_Vyvijaca_Par.Text = Convert.ToString(Application["TMP0"]) + "°C";
            Label_Teplota_Produkt.Text = Convert.ToString(Application["TMP2"]) + "°C ; ";
            Label_Tlak_V_Destilacnej_Banke.Text = Convert.ToString(Application["PRS"]) + "kPa";
            Label_Teplota_Vstup_Chladica.Text = Convert.ToString(Application["TMP4"]) + "°C";
            Label_Teplota_Vystup_Chladica.Text = Convert.ToString(Application["TMP5"]) + "°C";
            Label_Teplota_Zasobniku_Fridexu.Text = Convert.ToString(Application["TMP3"]) + "°C";
            // Appends PLC_OK as "True" or "False" after the ambient temperature.
            Label_Okolie.Text = "Teplota Okolia je: " + Convert.ToString(Application["TMP6"]) + "°C     "+ Application["PLC_OK"].ToString();
            Label_Vystupna_cast_uroven.Text= Convert.ToString(Application["LVL"]) + "%";

            // A level image shows only while its limit flag is false.
            Image_Vyvijac_Hladina.Visible = !(bool)Application["LimitLevel2"];
            Image_Zasobnik_Hladina.Visible = !(bool)Application["LimitLevel3"];
            Image_Produkt_Hladina.Visible = !(bool)Application["LimitLevel4"];

            // While an alarm flag is set, each load flips the label's Visible state, which
            // persists in view state, so successive postbacks make it blink. Once the flag clears,
            // the next load hides the label.
            if ((bool)Application["LimitLevel1"])
                Label_Pretlak_Vyvijac.Visible = !Label_Pretlak_Vyvijac.Visible;
            else
                Label_Pretlak_Vyvijac.Visible = false;

            // Uses the same blink rule, driven by pressOverflow.
            if ((bool)Application["pressOverflow"])
                Label_Pretlak_Destilacna.Visible = !Label_Pretlak_Destilacna.Visible;
            else
                Label_Pretlak_Destilacna.Visible = false;

            // Uses the same blink rule, driven by levelOverflow.
            if ((bool)Application["levelOverflow"])
                Label_OverLevel_Vystup.Visible = !Label_OverLevel_Vystup.Visible;
            else
                Label_OverLevel_Vystup.Visible = false;


            // Each actuator has an ON/OFF button pair. When its flag is true, ON is green and OFF
            // silver; when false, ON is silver and OFF red. The same pattern follows for PumpC,
            // Solen, Heater1 and Heater2.
            if ((bool)Application["PumpW"])
            {
                Button_cerpadlo_voda_ON.BackColor = System.Drawing.Color.Green;
                Button_cerpadlo_voda_OFF.BackColor = System.Drawing.Color.Silver;
            }
            else
            {
                Button_cerpadlo_voda_ON.BackColor = System.Drawing.Color.Silver;
                Button_cerpadlo_voda_OFF.BackColor = System.Drawing.Color.Red;
            }

            if ((bool)Application["PumpC"])
            {
                Button_Cerpadlo_Fridex_ON.BackColor = System.Drawing.Color.Green;
                Button_Cerpadlo_Fridex_OFF.BackColor = System.Drawing.Color.Silver;
            }
            else
            {
                Button_Cerpadlo_Fridex_ON.BackColor = System.Drawing.Color.Silver;
                Button_Cerpadlo_Fridex_OFF.BackColor = System.Drawing.Color.Red;
            }

            if ((bool)Application["Solen"])
            {
                Button_Ventil_ON.BackColor = System.Drawing.Color.Green;
                Button_Ventil_OFF.BackColor = System.Drawing.Color.Silver;
            }
            else
            {
                Button_Ventil_ON.BackColor = System.Drawing.Color.Silver;
                Button_Ventil_OFF.BackColor = System.Drawing.Color.Red;
            }

            if ((bool)Application["Heater1"])
            {
                Button_Lhorak_ON.BackColor = System.Drawing.Color.Green;
                Button_Lhorak_OFF.BackColor = System.Drawing.Color.Silver;
            }
            else
            {
                Button_Lhorak_ON.BackColor = System.Drawing.Color.Silver;
                Button_Lhorak_OFF.BackColor = System.Drawing.Color.Red;
            }

            if ((bool)Application["Heater2"])
            {
                Button_Phorak_ON.BackColor = System.Drawing.Color.Green;
                Button_Phorak_OFF.BackColor = System.Drawing.Color.Silver;
            }
            else
            {
                Button_Phorak_ON.BackColor = System.Drawing.Color.Silver;
                Button_Phorak_OFF.BackColor = System.Drawing.Color.Red;
            }
        }
    }
}
