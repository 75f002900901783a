<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageSubscribe.aspx.cs" Inherits="CyleVio.LordeRex.ManageSubscribe" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Subscribers</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Subscribers</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p><asp:Button ID="btnDownload" runat="server" Text="Export to Excel" OnClick="btnDownload_Click" /></p>
        <asp:GridView ID="GvSubscription" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnPageIndexChanging="GvSubscription_PageIndexChanging" OnRowCommand="GvSubscription_RowCommand"
            OnRowDeleting="GvSubscription_RowDeleting" OnSorting="GvSubscription_Sorting">
            <Columns>
                <asp:BoundField DataField="EmailID" HeaderText="E-mail" SortExpression="EmailID" />
                <asp:BoundField DataField="PostedDate" HeaderText="Date" SortExpression="PostedDate" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("SubscribeID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this subscriber?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFRow" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
