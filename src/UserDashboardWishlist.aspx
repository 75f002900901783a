<%@ Page Title="Wishlist" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="UserDashboardWishlist.aspx.cs" Inherits="CyleVio.UserDashboardWishlist" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidUser" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidUser ID="MidContent1" runat="server" />
    <div class="Dashboard">
        <asp:Literal ID="ltrMsg" runat="server" />
        <div id="PnlAnalysisAndOpinionPaper" runat="server">
            <h3>Analysis and Opinion Papers</h3>
            <asp:Repeater ID="RptrAnalysisAndOpinionPaper" runat="server" OnItemCommand="RptrAnalysisAndOpinionPaper_ItemCommand">
                <ItemTemplate>
                    <div class="Wishlist"><h4><a href='/analysis/<%# Eval("AnalysisAndOpinionPaperCategoryNameURL") %>/<%# Eval("AnalysisAndOpinionPaperTitleURL") %>'><%# Eval("AnalysisAndOpinionPaperTitle") %></a></h4>
                        <asp:LinkButton ID="lnkRemove" runat="server" CommandName="Cancel" CommandArgument='<%# Eval("CustomerWishListID") %>' Text="Remove" /></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlConclusionPaper" runat="server">
            <h3>Conclusion Papers</h3>
            <asp:Repeater ID="RptrConclusionPaper" runat="server" OnItemCommand="RptrConclusionPaper_ItemCommand">
                <ItemTemplate>
                    <div class="Wishlist"><h4><a href='/conclusion/<%# Eval("ConclusionPaperCategoryNameURL") %>/<%# Eval("ConclusionPaperTitleURL") %>'><%# Eval("ConclusionPaperTitle") %></a></h4>
                        <asp:LinkButton ID="lnkRemove" runat="server" CommandName="Cancel" CommandArgument='<%# Eval("CustomerWishListID") %>' Text="Remove" /></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <asp:Literal ID="ltrRecordNotFound" runat="server" />
    </div>
    <div class="RightSide">
        <uc:RightMember ID="RightMember1" runat="server" />
        <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
        <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
        <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
    </div>
</asp:Content>
