<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="CyleVio.LordeRex.Home" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Dashboard</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <p><asp:Literal ID="litMsgg" runat="server" /></p>
        <asp:Panel ID="Panel1" runat="server">
        <ul id="counters">
            <li>Best selling reports: <asp:Literal ID="ltrTotalReports" runat="server" Text="0" /></li>
            <li>Conferences: <asp:Literal ID="ltrConference" runat="server" Text="0" /></li>
            <li>Workshops: <asp:Literal ID="ltrWorkshop" runat="server" Text="0" /></li>
            <li>Forum sessions: <asp:Literal ID="ltrForumSessions" runat="server" Text="0" /></li>
            <li>Conclusion papers: <asp:Literal ID="ltrConclusionPaper" runat="server" Text="0" /></li>
            <li>Analysis and opinion papers: <asp:Literal ID="ltrAnalysisPaper" runat="server" Text="0" /></li>
            <li>Customers: <asp:Literal ID="Literal13" runat="server" Text="0" /></li>
            <li>Active customers: <asp:Literal ID="Literal14" runat="server" Text="0" /></li>
            <li>Inactive customers: <asp:Literal ID="Literal15" runat="server" Text="0" /></li>
            <li>Banners: <asp:Literal ID="Literal16" runat="server" Text="0" /></li>
            <li>Report categories: <asp:Label ID="Literal10" runat="server" Text="0" /></li>
            <li>Conference categories: <asp:Label ID="Literal11" runat="server" Text="0" /></li>
            <li>Workshop categories: <asp:Label ID="Literal12" runat="server" Text="0" /></li>
            <li>Conclusion paper categories: <asp:Label ID="Label1" runat="server" Text="0" /></li>
            <li>Analysis paper categories: <asp:Label ID="Label2" runat="server" Text="0" /></li>
            <li>Podcasts: <asp:Literal ID="ltrpodcast" runat="server" Text="0" /></li>
            <li>Gallery categories: <asp:Literal ID="ltrGalleryCategory" runat="server" Text="0" /></li>
            <li>Gallery images: <asp:Literal ID="ltrGallery" runat="server" Text="0" /></li>
            <li>Videos: <asp:Literal ID="ltrVideo" runat="server" Text="0" /></li>
            <li>Testimonials: <asp:Literal ID="ltrTestimonial" runat="server" Text="0" /></li>
            <li>Team: <asp:Literal ID="ltrteam" runat="server" Text="0" /></li>
            <li>Enquiries: <asp:Label ID="Label7" runat="server" Text="0" /></li>
            <li>Subscribers: <asp:Label ID="Label8" runat="server" Text="0" /></li>
            <li>Careers: <asp:Label ID="lblCareer" runat="server" Text="0" /></li>
            <li>Countries: <asp:Literal ID="Literal1" runat="server" Text="0" /></li>
            <li>States: <asp:Literal ID="Literal2" runat="server" Text="0" /></li>
            <li>Cities: <asp:Literal ID="Literal3" runat="server" Text="0" /></li>
            <li>Locations: <asp:Literal ID="Literal4" runat="server" Text="0" /></li>
        </ul>
        </asp:Panel>
        <h2>Recent customers (<asp:Literal ID="Literal5" runat="server" Text="0" />)</h2>
        <asp:GridView ID="GridView1" runat="server" />
        <h2>Recent enquiries (<asp:Literal ID="Literal17" runat="server" Text="0" />)</h2>
        <asp:GridView ID="GvRecentInquiry" runat="server" />
        <h2>Recent subscriptions (<asp:Literal ID="ltrtotalSubscribtion" runat="server" Text="0" />)</h2>
        <asp:GridView ID="GvRecentSubscribeData" runat="server" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
