<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="UserDashboard.aspx.cs" Inherits="CyleVio.UserDashboard" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidUser" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidUser ID="MidContent1" runat="server" />
    <div class="Dashboard">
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
        <div id="PnlBestSellingReport" runat="server">
            <h3>Best Selling Reports</h3>
            <ul class="ReportTabs">
                <asp:Repeater ID="RptrBestSellingReportCatgeory" runat="server">
                    <ItemTemplate><li><a href='#<%# Eval("BestSellingReportCategoryNameURL") %>'><%# Eval("BestSellingReportCategoryName") %></a></li></ItemTemplate>
                </asp:Repeater>
            </ul>
            <asp:Repeater ID="RptrBestSellingReportCatgeory1" runat="server">
                <ItemTemplate>
                    <div id='<%# Eval("BestSellingReportCategoryNameURL") %>' class="ReportTab">
                        <asp:HiddenField ID="hdnBestSellingReportCategoryID" runat="server" Value='<%# Eval("BestSellingReportCategoryID") %>' />
                        <asp:Repeater ID="RptrBestSellingReport" runat="server" OnItemCommand="RptrBestSellingReport_ItemCommand">
                            <ItemTemplate>
                                <div class="Report">
                                    <h4><%# Eval("BestSellingReportTitle") %></h4>
                                    <p>Price: <%# Eval("BestSellingReportPrice") %> | Members: <%# Eval("BestSellingReportPriceForMember") %></p>
                                    <asp:LinkButton ID="lnkBuyNow" runat="server" CommandName="Buy now" CommandArgument='<%# Eval("BestSellingReportID") %>' Text="Buy now" />
                                </div>
                            </ItemTemplate>
                        </asp:Repeater>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlVideos" runat="server">
            <h3>Videos</h3>
            <asp:Repeater ID="RptrVideos" runat="server">
                <ItemTemplate>
                    <div class="Video"><h4><a href='<%# Eval("VideoLink") %>'><%# Eval("VideoName") %></a></h4></div>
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
