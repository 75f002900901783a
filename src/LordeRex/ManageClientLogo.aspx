<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageClientLogo.aspx.cs" Inherits="CyleVio.LordeRex.ManageClientLogo" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Clients</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Clients</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:Button ID="btnAdd" runat="server" Text="Add Client" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvClientLogo" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvClientLogo_PageIndexChanging" OnRowCommand="GvClientLogo_RowCommand"
            OnRowDeleting="GvClientLogo_RowDeleting" OnSorting="GvClientLogo_Sorting">
            <Columns>
                <asp:BoundField DataField="ClientLogoName" HeaderText="Client" SortExpression="ClientLogoName" />
                <asp:TemplateField HeaderText="Logo">
                    <ItemTemplate><img src='<%# "../GalveNex/ClientLogoImage/" + Eval("ClientLogoImages") %>' alt="" height="30" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("ClientLogoID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Home" SortExpression="DisplayOnHome">
                    <ItemTemplate><%# Eval("DisplayOnHome").ToString() == "1" ? "Yes" : "No" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("ClientLogoID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("ClientLogoID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this client?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFStore" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
