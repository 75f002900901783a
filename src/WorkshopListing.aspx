<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="WorkshopListing.aspx.cs" Inherits="CyleVio.WorkshopListing" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="PnlBannerData" runat="server"><asp:Literal ID="ltrBanner1" runat="server" /><asp:Literal ID="ltrBanner2" runat="server" /></div>
    <uc:MidContent ID="MidContent1" runat="server" />
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <div><asp:Literal ID="ltrData" runat="server" /></div>
    <asp:UpdatePanel ID="UpdPnlWorkshop" runat="server"><ContentTemplate>
        <div id="pnlWorkshopCategory" runat="server">
            <asp:DropDownList ID="DDWorkshopCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDWorkshopCategory_SelectedIndexChanged" />
        </div>
        <div id="PnlWorkshop" runat="server">
            <asp:Repeater ID="RptrWorkshop" runat="server">
                <ItemTemplate>
                    <div class="conference">
                        <%# Eval("SmallImg").ToString() != "" ? "<img src='/GalveNex/WorkshopImage/" + Eval("SmallImg") + "' alt='" + Eval("WorkshopTitleURL") + "' />" : "" %>
                        <h3><a href='<%# Eval("ThirdPartyLink") %>' target="_blank"><%# Eval("WorkshopTitle") %></a></h3>
                        <p><%# Eval("WorkshopCategoryName") %></p>
                        <p><%# Eval("SmallDescription") %></p>
                        <p>Price: <%# Eval("WorkshopPrice") %> (members: <%# Eval("WorkshopPriceForMember") %>)</p>
                        <%# Eval("WorkshopTableOfContents").ToString() != "" ? "<a href='/GalveNex/WorkshopImage/" + Eval("WorkshopTableOfContents") + "' target='_blank'>Table of contents</a>" : "" %>
                        <%# Eval("WorkshopBrochure").ToString() != "" ? "<a href='/GalveNex/WorkshopImage/" + Eval("WorkshopBrochure") + "' target='_blank'>Brochure</a>" : "" %>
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
    </ContentTemplate></asp:UpdatePanel>
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
