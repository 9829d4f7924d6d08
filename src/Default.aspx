<%@ Page Title="BP_V1" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="BP_V1._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/Images/blank.png" Width="120" Height="90" BorderWidth="1" AlternateText="Monitoring" OnClick="GoToMonitor" />
    <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/Images/blank.png" Width="120" Height="90" BorderWidth="1" AlternateText="Prihlásenie" OnClick="GoToLogin" />
    <asp:ImageButton ID="ImageButton3" runat="server" ImageUrl="~/Images/blank.png" Width="120" Height="90" BorderWidth="1" AlternateText="Archív" OnClick="GoToArchiv" />
    <asp:ImageButton ID="ImageButton4" runat="server" ImageUrl="~/Images/blank.png" Width="120" Height="90" BorderWidth="1" AlternateText="Nastavenia" OnClick="GoToNastavenia" />
    <asp:ImageButton ID="ImageButton5" runat="server" ImageUrl="~/Images/blank.png" Width="120" Height="90" BorderWidth="1" AlternateText="Riadenie" OnClick="GoToControl" />
</asp:Content>
