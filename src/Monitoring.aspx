<%@ Page Title="Monitoring" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Monitoring.aspx.cs" Inherits="BP_V1._Monitoring" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:Timer ID="Timer1" runat="server" Interval="1000" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <Triggers><asp:AsyncPostBackTrigger ControlID="Timer1" EventName="Tick" /></Triggers>
        <ContentTemplate>
            <asp:Image ID="Image_Zasobnik_Hladina" runat="server" ImageUrl="~/Images/blank.png" AlternateText="hladina" />
            Zásobník vody: <asp:Label ID="Label_Teplota_Zasobnik_Vody" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
        Zásobník fridexu: <asp:Label ID="Label_Teplota_Zasobniku_Fridexu" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
        <asp:Image ID="Image_Vyvijac_Hladina" runat="server" ImageUrl="~/Images/blank.png" AlternateText="hladina" />
        Vyvíjač pary: <asp:Label ID="Label_Teplota_Vyvijaca_Par" runat="server" />
        <asp:Label ID="Label_Pretlak_Vyvijac" runat="server" ForeColor="Red" Text="Pretlak!" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
        Výstup chladiča: <asp:Label ID="Label_Teplota_Vystup_Chladica" runat="server" />
        Vstup chladiča: <asp:Label ID="Label_Teplota_Vstup_Chladica" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
        Úroveň výstupnej časti: <asp:Label ID="Label_Vystupna_cast_uroven" runat="server" />
        <asp:Label ID="Label_OverLevel_Vystup" runat="server" ForeColor="Red" Text="Pretečenie!" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
        <asp:Image ID="Image_Produkt_Hladina" runat="server" ImageUrl="~/Images/blank.png" AlternateText="hladina" />
        Produkt: <asp:Label ID="Label_Teplota_Produkt" runat="server" />
        Tlak v destilačnej banke: <asp:Label ID="Label_Tlak_V_Destilacnej_Banke" runat="server" />
        <asp:Label ID="Label_Pretlak_Destilacna" runat="server" ForeColor="Red" Text="Pretlak!" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
        Ventil: <asp:Button ID="Button_Ventil_OFF" runat="server" Text="OFF" /><asp:Button ID="Button_Ventil_ON" runat="server" Text="ON" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
        Čerpadlo vody: <asp:Button ID="Button_cerpadlo_voda_OFF" runat="server" Text="OFF" /><asp:Button ID="Button_cerpadlo_voda_ON" runat="server" Text="ON" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
        Čerpadlo fridexu: <asp:Button ID="Button_Cerpadlo_Fridex_OFF" runat="server" Text="OFF" /><asp:Button ID="Button_Cerpadlo_Fridex_ON" runat="server" Text="ON" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
        <asp:Label ID="Label_LOhrievac" runat="server" Text="Ľavý ohrievač:" />
        <asp:Button ID="Button_Lhorak_OFF" runat="server" Text="OFF" /><asp:Button ID="Button_Lhorak_ON" runat="server" Text="ON" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
        <asp:Label ID="Label_POhrievac" runat="server" Text="Pravý ohrievač:" />
        <asp:Button ID="Button_Phorak_OFF" runat="server" Text="OFF" /><asp:Button ID="Button_Phorak_ON" runat="server" Text="ON" />
        <p><asp:Label ID="Label_Okolie" runat="server" /></p>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
