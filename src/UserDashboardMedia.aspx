<%@ Page Title="Media" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="UserDashboardMedia.aspx.cs" Inherits="CyleVio.UserDashboardMedia" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidUser" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidUser ID="MidContent1" runat="server" />
    <div class="Dashboard">
        <div id="PnlVideos" runat="server">
            <h3>Videos</h3>
            <asp:Repeater ID="RptrVideos" runat="server">
                <ItemTemplate>
                    <div class="Video"><h4><a href='<%# Eval("VideoLink") %>'><%# Eval("VideoName") %></a></h4></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlPodcast" runat="server">
            <h3>Podcasts</h3>
            <asp:Repeater ID="RptrPodcast" runat="server">
                <ItemTemplate>
                    <div class="Podcast"><h4><a href='<%# Eval("PodcastAudioLink") %>'><%# Eval("PodcastName") %></a></h4><p><%# Eval("PodcastPunchLine") %></p></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlAnalysisAndOpinionPaper" runat="server">
            <h3>Analysis and Opinion Papers</h3>
            <asp:Repeater ID="RptrAnalysisAndOpinionPaper" runat="server">
                <ItemTemplate>
                    <div class="Paper"><h4><a href='/analysis/<%# Eval("AnalysisAndOpinionPaperCategoryNameURL") %>/<%# Eval("AnalysisAndOpinionPaperTitleURL") %>'><%# Eval("AnalysisAndOpinionPaperTitle") %></a></h4><p><%# Eval("SmallDescription") %></p></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlConclusionPaper" runat="server">
            <h3>Conclusion Papers</h3>
            <asp:Repeater ID="RptrConclusionPaper" runat="server">
                <ItemTemplate>
                    <div class="Paper"><h4><a href='/conclusion/<%# Eval("ConclusionPaperCategoryNameURL") %>/<%# Eval("ConclusionPaperTitleURL") %>'><%# Eval("ConclusionPaperTitle") %></a></h4><p><%# Eval("SmallDescription") %></p></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
    </div>
    <div class="RightSide">
        <uc:RightMember ID="RightMember1" runat="server" />
        <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
        <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
        <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
    </div>
</asp:Content>
