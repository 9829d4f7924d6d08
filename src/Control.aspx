<%@ Page Title="Riadenie" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Control.aspx.cs" Inherits="BP_V1._Control" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
</asp:Content>
