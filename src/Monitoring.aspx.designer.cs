namespace BP_V1
{
    public partial class _Monitoring
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Image Image_Zasobnik_Hladina;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Zasobnik_Vody;

        protected global::System.Web.UI.UpdatePanel UpdatePanel2;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Zasobniku_Fridexu;

        protected global::System.Web.UI.UpdatePanel UpdatePanel3;

        protected global::System.Web.UI.WebControls.Image Image_Vyvijac_Hladina;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Vyvijaca_Par;

        protected global::System.Web.UI.WebControls.Label Label_Pretlak_Vyvijac;

        protected global::System.Web.UI.UpdatePanel UpdatePanel5;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Vystup_Chladica;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Vstup_Chladica;

        protected global::System.Web.UI.UpdatePanel UpdatePanel6;

        protected global::System.Web.UI.WebControls.Label Label_Vystupna_cast_uroven;

        protected global::System.Web.UI.WebControls.Label Label_OverLevel_Vystup;

        protected global::System.Web.UI.UpdatePanel UpdatePanel4;

        protected global::System.Web.UI.WebControls.Image Image_Produkt_Hladina;

        protected global::System.Web.UI.WebControls.Label Label_Teplota_Produkt;

        protected global::System.Web.UI.WebControls.Label Label_Tlak_V_Destilacnej_Banke;

        protected global::System.Web.UI.WebControls.Label Label_Pretlak_Destilacna;

        protected global::System.Web.UI.UpdatePanel UpdatePanel7;

        protected global::System.Web.UI.WebControls.Button Button_Ventil_OFF;

        protected global::System.Web.UI.WebControls.Button Button_Ventil_ON;

        protected global::System.Web.UI.UpdatePanel UpdatePanel8;

        protected global::System.Web.UI.WebControls.Button Button_cerpadlo_voda_OFF;

        protected global::System.Web.UI.WebControls.Button Button_cerpadlo_voda_ON;

        protected global::System.Web.UI.UpdatePanel UpdatePanel9;

        protected global::System.Web.UI.WebControls.Button Button_Cerpadlo_Fridex_OFF;

        protected global::System.Web.UI.WebControls.Button Button_Cerpadlo_Fridex_ON;

        protected global::System.Web.UI.UpdatePanel UpdatePanel10;

        protected global::System.Web.UI.WebControls.Button Button_Lhorak_OFF;

        protected global::System.Web.UI.WebControls.Button Button_Lhorak_ON;

        protected global::System.Web.UI.WebControls.Label Label_LOhrievac;

        protected global::System.Web.UI.UpdatePanel UpdatePanel11;

        protected global::System.Web.UI.WebControls.Button Button_Phorak_OFF;

        protected global::System.Web.UI.WebControls.Button Button_Phorak_ON;

        protected global::System.Web.UI.WebControls.Label Label_POhrievac;

        protected global::System.Web.UI.WebControls.Label Label_Okolie;
    }
}
