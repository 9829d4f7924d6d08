<%@ Page Title="Nastavenia" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Setings.aspx.cs" Inherits="BP_V1._Setings" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p><asp:TextBox ID="TextBox1" runat="server" /></p>
    <p><asp:TextBox ID="TextBox2" runat="server" /></p>
    <p><asp:TextBox ID="TextBox3" runat="server" /></p>
    <p><asp:TextBox ID="TextBox4" runat="server" /></p>
    <asp:Button ID="Button1" runat="server" Text="Uložiť" OnClick="Button1_Click" />
</asp:Content>
