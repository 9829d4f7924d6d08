<%@ Page Title="Prihlásenie" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BP_V1._Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:SqlDataSource ID="SqlDataSource_Login" runat="server" EnableViewState="false" ConnectionString="<%$ ConnectionStrings:SP_V1ConnectionString %>" ProviderName="<%$ ConnectionStrings:SP_V1ConnectionString.ProviderName %>" />
    <p><asp:Label ID="Label_ERR_MSG" runat="server" ForeColor="Red" Visible="false" /></p>
    <p>Meno: <asp:TextBox ID="TextBox_MENO" runat="server" /></p>
    <p>Heslo: <asp:TextBox ID="TextBox_HESLO" runat="server" TextMode="Password" /></p>
    <asp:Button ID="Button_Login" runat="server" Text="Prihlásiť" OnClick="Login" />
    <asp:Button ID="Button_Odhlasit" runat="server" Text="Odhlásiť" OnClick="Odhlas" />
</asp:Content>
