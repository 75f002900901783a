<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="PartneredEngagement.aspx.cs" Inherits="CyleVio.PartneredEngagement" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Partnered Engagement</h1>
    <div id="PnlClient" runat="server">
        <asp:Repeater ID="RptrClient" runat="server">
            <ItemTemplate><img src='/GalveNex/ClientLogoImage/<%# Eval("ClientLogoImages") %>' alt='<%# Eval("ClientLogoName") %>' title='<%# Eval("ClientLogoName") %>' /></ItemTemplate>
        </asp:Repeater>
        <asp:Repeater ID="RptrClientData" runat="server">
            <ItemTemplate><div class="client"><h3><%# Eval("ClientLogoName") %></h3><%# Eval("ClientDescriptions") %></div></ItemTemplate>
        </asp:Repeater>
    </div>
</asp:Content>
