<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RightSideBannerUserControlMid.ascx.cs" Inherits="CyleVio.RightSideBannerUserControlMid" %>
<div class="RightBannerMid"><asp:Literal ID="ltrData" runat="server" /></div>
