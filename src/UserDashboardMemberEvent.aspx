<%@ Page Title="Member Events" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="UserDashboardMemberEvent.aspx.cs" Inherits="CyleVio.UserDashboardMemberEvent" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidUser" %>
<%@ Register Src="~/RightSideMemberUserControl.ascx" TagPrefix="uc" TagName="RightMember" %>
<%@ Register Src="~/RightSideBannerUserControlTop.ascx" TagPrefix="uc" TagName="RightBannerTop" %>
<%@ Register Src="~/RightSideBannerUserControlMid.ascx" TagPrefix="uc" TagName="RightBannerMid" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidUser ID="MidContent1" runat="server" />
    <div class="Dashboard">
        <div id="PnlForumSessions" runat="server">
            <h3>Forum Sessions</h3>
            <asp:Repeater ID="RptrForumSessions" runat="server">
                <ItemTemplate>
                    <div class="Event"><h4><a href='/<%# Eval("ForumSessionsTitleUrl") %>'><%# Eval("ForumSessionsTitle") %></a></h4><p><%# Eval("ForumSessionsSmallDescription") %></p></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlConference" runat="server">
            <h3>Conferences</h3>
            <asp:Repeater ID="RptrConference" runat="server">
                <ItemTemplate>
                    <div class="Event"><h4><a href='/conferences'><%# Eval("ConferenceTitle") %></a></h4><p><%# Eval("SmallDescription") %></p></div>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <div id="PnlWorkshop" runat="server">
            <h3>Workshops</h3>
            <asp:Repeater ID="RptrWorkshop" runat="server">
                <ItemTemplate>
                    <div class="Event"><h4><a href='/workshops'><%# Eval("WorkshopTitle") %></a></h4><p><%# Eval("SmallDescription") %></p></div>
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
