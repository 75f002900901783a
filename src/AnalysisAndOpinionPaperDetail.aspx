<%@ Page Title="Analysis and Opinion Papers" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="AnalysisAndOpinionPaperDetail.aspx.cs" Inherits="CyleVio.AnalysisAndOpinionPaperDetail" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidContent ID="MidContent1" runat="server" />
    <p class="category"><asp:Literal ID="ltrCategoryTitle" runat="server" /></p>
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <asp:Literal ID="ltrImage" runat="server" />
    <div class="description"><asp:Literal ID="ltrData" runat="server" /></div>
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
