<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RightSideBannerUserControlTop.ascx.cs" Inherits="CyleVio.RightSideBannerUserControlTop" %>
<div class="RightBannerTop"><asp:Literal ID="ltrBannerData" runat="server" /></div>
