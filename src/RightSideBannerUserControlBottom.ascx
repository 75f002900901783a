<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RightSideBannerUserControlBottom.ascx.cs" Inherits="CyleVio.RightSideBannerUserControlBottom" %>
<div class="RightBannerBottom"><asp:Literal ID="ltrBannerData" runat="server" /></div>
