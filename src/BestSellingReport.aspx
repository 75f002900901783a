<%@ Page Title="Best Selling Reports" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="BestSellingReport.aspx.cs" Inherits="CyleVio.BestSellingReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Best Selling Reports</h1>
    <p><asp:Literal ID="ltrMsg" runat="server" /></p>
    <div id="PnlBestSellingReport" runat="server">
        <asp:Repeater ID="RptrBestSellingReport" runat="server" OnItemCommand="RptrBestSellingReport_ItemCommand">
            <ItemTemplate>
                <div class="report">
                    <h3><%# Eval("BestSellingReportTitle") %></h3>
                    <p><%# Eval("SmallDescription") %></p>
                    <p>Price: <%# Eval("BestSellingReportPrice") %>, members: <%# Eval("BestSellingReportPriceForMember") %></p>
                    <asp:LinkButton ID="lnkBuyNow" runat="server" CommandName="Buy now" CommandArgument='<%# Eval("BestSellingReportID") %>' Text="Buy now" />
                </div>
            </ItemTemplate>
        </asp:Repeater>
    </div>
</asp:Content>
