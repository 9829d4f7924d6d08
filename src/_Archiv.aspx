<%@ Page Title="Archív" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="_Archiv.aspx.cs" Inherits="BP_V1._Archiv" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Chart ID="Chart1" runat="server" DataSourceID="SqlDataSource1" OnLoad="Chart1_Load">
        <Series>
            <asp:Series Name="T1" XValueMember="Time" YValueMembers="T1" />
            <asp:Series Name="T2" XValueMember="Time" YValueMembers="T2" />
            <asp:Series Name="T3" XValueMember="Time" YValueMembers="T3" />
            <asp:Series Name="T4" XValueMember="Time" YValueMembers="T4" />
            <asp:Series Name="T5" XValueMember="Time" YValueMembers="T5" />
            <asp:Series Name="T6" XValueMember="Time" YValueMembers="T6" />
        </Series>
    </asp:Chart>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" EnableViewState="false" ConnectionString="<%$ ConnectionStrings:SP_V1ConnectionString %>" ProviderName="<%$ ConnectionStrings:SP_V1ConnectionString.ProviderName %>" />
    <p>
        <asp:CheckBox ID="CheckBox1" runat="server" Text="T1" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT1" />
        <asp:CheckBox ID="CheckBox2" runat="server" Text="T2" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT2" />
        <asp:CheckBox ID="CheckBox3" runat="server" Text="T3" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT3" />
        <asp:CheckBox ID="CheckBox4" runat="server" Text="T4" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT4" />
        <asp:CheckBox ID="CheckBox5" runat="server" Text="T5" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT5" />
        <asp:CheckBox ID="CheckBox6" runat="server" Text="T6" Checked="true" AutoPostBack="true" OnCheckedChanged="SpustiT6" />
        <asp:Button ID="Button1" runat="server" Text="Zobraziť" OnClick="Button1_Click" />
    </p>
    <div style="float:left">
        <asp:Calendar ID="Calendar1" runat="server" />
        <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="zmena1">
            <asp:ListItem>00:00</asp:ListItem>
            <asp:ListItem>01:00</asp:ListItem>
            <asp:ListItem>02:00</asp:ListItem>
            <asp:ListItem>03:00</asp:ListItem>
            <asp:ListItem>04:00</asp:ListItem>
            <asp:ListItem>05:00</asp:ListItem>
            <asp:ListItem>06:00</asp:ListItem>
            <asp:ListItem>07:00</asp:ListItem>
            <asp:ListItem>08:00</asp:ListItem>
            <asp:ListItem>09:00</asp:ListItem>
            <asp:ListItem>10:00</asp:ListItem>
            <asp:ListItem>11:00</asp:ListItem>
            <asp:ListItem>12:00</asp:ListItem>
            <asp:ListItem>13:00</asp:ListItem>
            <asp:ListItem>14:00</asp:ListItem>
            <asp:ListItem>15:00</asp:ListItem>
            <asp:ListItem>16:00</asp:ListItem>
            <asp:ListItem>17:00</asp:ListItem>
            <asp:ListItem>18:00</asp:ListItem>
            <asp:ListItem>19:00</asp:ListItem>
            <asp:ListItem>20:00</asp:ListItem>
            <asp:ListItem>21:00</asp:ListItem>
            <asp:ListItem>22:00</asp:ListItem>
            <asp:ListItem>23:00</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div style="float:left">
        <asp:Calendar ID="Calendar2" runat="server" />
        <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="zmena2">
            <asp:ListItem>00:00</asp:ListItem>
            <asp:ListItem>01:00</asp:ListItem>
            <asp:ListItem>02:00</asp:ListItem>
            <asp:ListItem>03:00</asp:ListItem>
            <asp:ListItem>04:00</asp:ListItem>
            <asp:ListItem>05:00</asp:ListItem>
            <asp:ListItem>06:00</asp:ListItem>
            <asp:ListItem>07:00</asp:ListItem>
            <asp:ListItem>08:00</asp:ListItem>
            <asp:ListItem>09:00</asp:ListItem>
            <asp:ListItem>10:00</asp:ListItem>
            <asp:ListItem>11:00</asp:ListItem>
            <asp:ListItem>12:00</asp:ListItem>
            <asp:ListItem>13:00</asp:ListItem>
            <asp:ListItem>14:00</asp:ListItem>
            <asp:ListItem>15:00</asp:ListItem>
            <asp:ListItem>16:00</asp:ListItem>
            <asp:ListItem>17:00</asp:ListItem>
            <asp:ListItem>18:00</asp:ListItem>
            <asp:ListItem>19:00</asp:ListItem>
            <asp:ListItem>20:00</asp:ListItem>
            <asp:ListItem>21:00</asp:ListItem>
            <asp:ListItem>22:00</asp:ListItem>
            <asp:ListItem>23:00</asp:ListItem>
        </asp:DropDownList>
    </div>
</asp:Content>
