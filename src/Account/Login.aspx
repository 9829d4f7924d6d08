<%@ Page Title="Prihlásenie" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="BP_V1.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p><asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">Registrovať sa</asp:HyperLink></p>
    <asp:Login ID="LoginUser" runat="server" EnableViewState="false" />
</asp:Content>
