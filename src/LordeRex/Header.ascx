<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Header.ascx.cs" Inherits="CyleVio.LordeRex.Header" %>
<asp:Literal ID="ltrHeaderMenu" runat="server" />
<ul id="adminMenu">
    <li><a href="/LordeRex/home">Dashboard</a></li>
    <li><a href="/LordeRex/user-type">User Types</a></li>
    <li><a href="/LordeRex/cutomer">Customers</a></li>
    <li><a href="/LordeRex/logout">Logout</a></li>
</ul>
