<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Podcasts.aspx.cs" Inherits="CyleVio.Podcasts" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidContent ID="MidContent1" runat="server" />
    <h1>Podcasts</h1>
    <div id="PnlPodcast" runat="server">
        <asp:Repeater ID="RptrPodcast" runat="server">
            <ItemTemplate>
                <div class="podcast">
                    <%# Eval("PodcastImages").ToString() == "" ? "" : "<img src='" + (Eval("PodcastImages").ToString().Contains("https:") ? "" : "/GalveNex/PodcastImage/") + HttpUtility.HtmlAttributeEncode(Eval("PodcastImages").ToString()) + "' alt='' />" %>
                    <h3><%# HttpUtility.HtmlEncode(Eval("PodcastName")) %></h3>
                    <p><%# HttpUtility.HtmlEncode(Eval("PodcastPunchLine")) %></p>
                    <audio controls src='<%# Eval("PodcastAudioLink") %>'></audio>
                    <div><%# Eval("PodcastDescription") %></div>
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
    <asp:Literal ID="ltrNoDataFound" runat="server" />
    <uc:RightMember ID="RightMember1" runat="server" />
    <uc:RightBannerTop ID="RightBannerTop1" runat="server" />
    <uc:RightBannerMid ID="RightBannerMid1" runat="server" />
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
