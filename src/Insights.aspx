<%@ Page Title="Insights" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Insights.aspx.cs" Inherits="CyleVio.Insights" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="PnlBannerData" runat="server">
        <asp:Literal ID="ltrBanner1" runat="server" />
        <asp:Literal ID="ltrBanner2" runat="server" />
    </div>
    <uc:MidContent ID="MidContent1" runat="server" />
    <div id="PnlAnalysisAndOpinionPaper" runat="server">
        <h2>Analysis and Opinion Papers</h2>
        <asp:Literal ID="ltrAnalysisPaper" runat="server" />
        <asp:Repeater ID="RptrAnalysisAndOpinionPaper" runat="server" OnItemCommand="RptrAnalysisAndOpinionPaper_ItemCommand" OnItemDataBound="RptrAnalysisAndOpinionPaper_ItemDataBound">
            <ItemTemplate>
                <div class="paper">
                    <asp:HiddenField ID="hdnProduct" runat="server" Value='<%# Eval("AnalysisAndOpinionPaperID") %>' />
                    <asp:LinkButton ID="btnWishList" runat="server" CommandName="WishList" CommandArgument='<%# Eval("AnalysisAndOpinionPaperID") %>' Text="<img src='/asset/icon/hart.png' />" />
                    <a href='/analysis/<%# Eval("AnalysisAndOpinionPaperCategoryNameURL") %>/<%# Eval("AnalysisAndOpinionPaperTitleURL") %>'><h3><%# Eval("AnalysisAndOpinionPaperTitle") %></h3></a>
                    <p><%# Eval("AnalysisAndOpinionPaperCategoryName") %></p>
                    <p><%# Eval("SmallDescription") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <div id="PnlConclusionPaper" runat="server">
        <h2>Conclusion Papers</h2>
        <asp:Literal ID="ltrConclusionPaper" runat="server" />
        <asp:Repeater ID="RptrConclusionPaper" runat="server" OnItemCommand="RptrConclusionPaper_ItemCommand" OnItemDataBound="RptrConclusionPaper_ItemDataBound">
            <ItemTemplate>
                <div class="paper">
                    <asp:HiddenField ID="hdnProduct" runat="server" Value='<%# Eval("ConclusionPaperID") %>' />
                    <asp:LinkButton ID="btnWishList" runat="server" CommandName="WishList" CommandArgument='<%# Eval("ConclusionPaperID") %>' Text="<img src='/asset/icon/hart.png' />" />
                    <a href='/conclusion/<%# Eval("ConclusionPaperCategoryNameURL") %>/<%# Eval("ConclusionPaperTitleURL") %>'><h3><%# Eval("ConclusionPaperTitle") %></h3></a>
                    <p><%# Eval("ConclusionPaperCategoryName") %></p>
                    <p><%# Eval("SmallDescription") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <%-- The hearts post back in full (outside the update panel): a visitor's heart writes the sign-in script into the master. --%>
    <asp:UpdatePanel ID="UpdPnlAnalysisAndOpinionPaper" runat="server"><ContentTemplate>
        <asp:Literal ID="ltrData" runat="server" />
    </ContentTemplate></asp:UpdatePanel>
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
