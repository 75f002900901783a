<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="HeaderRight.ascx.cs" Inherits="CyleVio.LordeRex.HeaderRight" %>
<div><asp:Literal ID="litMsgg" runat="server" /> <a href="/LordeRex/logout">Logout</a></div>
