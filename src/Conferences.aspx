<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Conferences.aspx.cs" Inherits="CyleVio.Conferences" %>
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
    <asp:UpdatePanel ID="UpdPnlConference" runat="server"><ContentTemplate>
        <div id="pnlConferenceCategory" runat="server">
            <asp:DropDownList ID="DDConferenceCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDConferenceCategory_SelectedIndexChanged" />
        </div>
        <div id="PnlConference" runat="server">
            <asp:Repeater ID="RptrConference" runat="server">
                <ItemTemplate>
                    <div class="conference">
                        <%# Eval("SmallImg").ToString() != "" ? "<img src='/DALTAVOImages/ConferenceImage/" + Eval("SmallImg") + "' alt='" + Eval("ConferenceTitleURL") + "' />" : "" %>
                        <h3><a href='<%# Eval("ThirdPartyLink") %>' target="_blank"><%# Eval("ConferenceTitle") %></a></h3>
                        <p><%# Eval("ConferenceCategoryName") %></p>
                        <p><%# Eval("SmallDescription") %></p>
                        <p>Price: <%# Eval("ConferencePrice") %> (members: <%# Eval("ConferencePriceForMember") %>)</p>
                        <%# Eval("ConferenceTableOfContents").ToString() != "" ? "<a href='/DALTAVOImages/ConferenceImage/" + Eval("ConferenceTableOfContents") + "' target='_blank'>Table of contents</a>" : "" %>
                        <%# Eval("ConferenceBrochure").ToString() != "" ? "<a href='/DALTAVOImages/ConferenceImage/" + Eval("ConferenceBrochure") + "' target='_blank'>Brochure</a>" : "" %>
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
    <div id="PnlTestinomial" runat="server">
        <asp:Repeater ID="RptrTestinomial" runat="server">
            <ItemTemplate>
                <div class="testimonial">
                    <%# Eval("TestimonialImages").ToString() != "" ? "<img src='/GalveNex/TestimonialImage/" + Eval("TestimonialImages") + "' alt='" + Eval("TestimonialNameURL") + "' />" : "" %>
                    <p><%# Eval("TestimonialMessage") %></p>
                    <p><%# Eval("TestimonialName") %> <%# Eval("TestimonialPunchline") %></p>
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
