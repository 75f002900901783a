<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Header.ascx.cs" Inherits="CyleVio.LordeRex.Header" %>
<asp:Literal ID="ltrHeaderMenu" runat="server" />
<ul id="adminMenu">
    <li><a href="/LordeRex/home">Dashboard</a></li>
    <li><a href="/LordeRex/country">Countries</a></li>
    <li><a href="/LordeRex/state">States</a></li>
    <li><a href="/LordeRex/city">Cities</a></li>
    <li><a href="/LordeRex/location">Locations</a></li>
    <li><a href="/LordeRex/store-locator">Store Locators</a></li>
    <li><a href="/LordeRex/job-category">Job Categories</a></li>
    <li><a href="/LordeRex/user-type">User Types</a></li>
    <li><a href="/LordeRex/cutomer">Customers</a></li>
    <li><a href="/LordeRex/logout">Logout</a></li>
</ul>
