<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MidUserUserControlOfLogIn.cs" Inherits="CyleVio.MidUserUserControlOfLogIn" %>
<div id="PnlLogIn" runat="server">
    <ul>
        <li><a href="/dashboard">Dashboard</a></li>
        <li><a href="/dashboard-media">Media</a></li>
        <li><a href="/dashboard-member-event">Member Events</a></li>
        <li><a href="/dashboard-wishlist">Wishlist</a></li>
        <li><a href="/log-out">Log Out</a></li>
    </ul>
</div>
