<%@ Page Title="Conclusion Papers" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ConclusionPapers.aspx.cs" Inherits="CyleVio.ConclusionPapers1" %>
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
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <asp:Literal ID="ltrData" runat="server" />
    <asp:UpdatePanel ID="UpdPnlConclusionPaper" runat="server">
        <ContentTemplate>
            <div id="PnlConclusionPaperCategory" runat="server">
                <asp:DropDownList ID="DDConclusionPaperCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDConclusionPaperCategory_SelectedIndexChanged" />
            </div>
            <div id="PnlConclusionPaper" runat="server">
            <asp:Repeater ID="RptrConclusionPaper" runat="server">
                <ItemTemplate>
                    <div class="paper">
                        <a href='/conclusion/<%# Eval("ConclusionPaperCategoryNameURL") %>/<%# Eval("ConclusionPaperTitleURL") %>'>
                            <%# Eval("SmallImg").ToString() == "" ? "" : "<img src='" + (Eval("SmallImg").ToString().Contains("https:") ? "" : "/GalveNex/ConclusionPaperImage/") + Eval("SmallImg") + "' alt='' />" %>
                            <h3><%# Eval("ConclusionPaperTitle") %></h3>
                        </a>
                        <p><%# Eval("ConclusionPaperCategoryName") %></p>
                        <p><%# Eval("SmallDescription") %></p>
                    </div>
                </ItemTemplate>
            </asp:Repeater>
            </div>
            <div id="PnlPaging" runat="server">
                <asp:LinkButton ID="lbPrevious" runat="server" Text="Previous" OnClick="lbPrevious_Click1" />
                <asp:DataList ID="rptPaging" runat="server" RepeatDirection="Horizontal" OnItemCommand="rptPaging_ItemCommand1" OnItemDataBound="rptPaging_ItemDataBound1">
                    <ItemTemplate>
                        <asp:LinkButton ID="lbPaging" runat="server" CommandName="newPage" CommandArgument='<%# Eval("PageIndex") %>' Text='<%# Eval("PageText") %>' />
                    </ItemTemplate>
                </asp:DataList>
                <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click1" />
            </div>
            <asp:Literal ID="ltrDataEmpty" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
