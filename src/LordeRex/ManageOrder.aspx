<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageOrder.aspx.cs" Inherits="CyleVio.LordeRex.ManageOrder" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Orders</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="sc1" runat="server" />
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Orders</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:DropDownList ID="DDCustomerData" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDCustomerData_SelectedIndexChanged">
                <asp:ListItem Text="All buyers" Value="" />
                <asp:ListItem Text="Members" Value="CustomerID&lt;&gt;0" />
                <asp:ListItem Text="Visitors" Value="CustomerID=0" />
            </asp:DropDownList>
            <asp:DropDownList ID="DdOrderStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdOrderStatus_SelectedIndexChanged">
                <asp:ListItem Text="All orders" Value="" />
                <asp:ListItem Text="Paid" Value="TransactionStatus='Success'" />
                <asp:ListItem Text="Not paid" Value="IFNULL(TransactionStatus,'')&lt;&gt;'Success'" />
            </asp:DropDownList>
            Order no. <asp:TextBox ID="txtSearchOrder" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
        </p>
        <asp:UpdatePanel ID="UpdPnlData" runat="server">
            <ContentTemplate>
                <table>
                    <tr><th>Order no.</th><th>Date</th><th>Buyer</th><th>E-mail</th><th>Report</th><th>Payable</th><th>Status</th><th>Invoice</th></tr>
                    <asp:Repeater ID="RpterAllOrderData" runat="server">
                        <ItemTemplate>
                            <tr class="order"><td><%# Eval("OrderNo") %></td><td><%# Eval("OrderDate") %></td><td><%# Eval("CustomerName") %></td>
                                <td><%# Eval("CustomerEmailID") %></td><td><%# Eval("BestSellingReportTitle") %></td><td><%# Eval("OrderTotalPayable") %></td>
                                <td><%# Eval("TransactionStatus").ToString() == "" ? "Not paid" : Eval("TransactionStatus") %></td><td><%# Eval("InvoiceNo") %></td></tr>
                        </ItemTemplate>
                    </asp:Repeater>
                </table>
                <div id="PnlPaging" runat="server">
                    <asp:LinkButton ID="lbPrevious" runat="server" Text="Previous" OnClick="lbPrevious_Click1" />
                    <asp:DataList ID="rptPaging" runat="server" RepeatDirection="Horizontal" OnItemCommand="rptPaging_ItemCommand1" OnItemDataBound="rptPaging_ItemDataBound1">
                        <ItemTemplate>
                            <asp:LinkButton ID="lbPaging" runat="server" CommandName="newPage" CommandArgument='<%# Eval("PageIndex") %>' Text='<%# Eval("PageText") %>' />
                        </ItemTemplate>
                    </asp:DataList>
                    <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click1" />
                </div>
                <p><asp:Label ID="lblpage" runat="server" /> <asp:Label ID="lblTotalNoOFOrder" runat="server" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
