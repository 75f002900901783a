<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ForumSessionLIsting.aspx.cs" Inherits="CyleVio.ForumSessionLIsting" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="PnlBannerData" runat="server"><asp:Literal ID="ltrBanner1" runat="server" /><asp:Literal ID="ltrBanner2" runat="server" /></div>
    <uc:MidContent ID="MidContent1" runat="server" />
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <div><asp:Literal ID="ltrData" runat="server" /></div>
    <div id="PnlForumSessions" runat="server">
        <asp:Repeater ID="RptrForumSessions" runat="server">
            <ItemTemplate>
                <div class="forum-session">
                    <%# Eval("SmallImg").ToString() != "" ? "<img src='/GalveNex/ForumSessionssImage/" + Eval("SmallImg") + "' alt='" + Eval("ForumSessionsTitleUrl") + "' />" : "" %>
                    <h3><a href='/<%# Eval("ForumSessionsTitleUrl") %>'><%# Eval("ForumSessionsTitle") %></a></h3>
                    <p><%# Convert.ToDateTime(Eval("ForumSessionsDate")).ToString("dddd, dd MMMM yyyy") %> <%# Eval("ForumSessionsTime") %></p>
                    <p><%# Eval("ForumSessionsSpeaker") %></p>
                    <p><%# Eval("ForumSessionsSmallDescription") %></p>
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
</asp:Content>
