<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RightSideMemberUserControl.ascx.cs" Inherits="CyleVio.RightSideMemberUserControl" %>
<div id="PnlLogIn" runat="server">
    <asp:Literal ID="ltrImage" runat="server" />
    <h4><asp:Literal ID="ltrUserName" runat="server" /></h4>
    <p><asp:Literal ID="ltrUserType" runat="server" /></p>
    <asp:Literal ID="ltrUserPhone" runat="server" />
    <asp:Literal ID="ltrUserEmail" runat="server" />
    <ul>
        <li><asp:Literal ID="ltrearnPoints1" runat="server" /></li>
        <li><asp:Literal ID="ltrearnPoints2" runat="server" /></li>
        <li><asp:Literal ID="ltrearnPoints3" runat="server" /></li>
        <li><asp:Literal ID="ltrearnPoints4" runat="server" /></li>
    </ul>
</div>
