<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageCMS.aspx.cs" Inherits="CyleVio.LordeRex.ManageCMS" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Pages</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Pages</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Page" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvCMS" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvCMS_PageIndexChanging" OnRowCommand="GvCMS_RowCommand"
            OnRowDeleting="GvCMS_RowDeleting" OnSorting="GvCMS_Sorting">
            <Columns>
                <asp:BoundField DataField="CMSID" HeaderText="ID" SortExpression="CMSID" />
                <asp:BoundField DataField="CMSTitle" HeaderText="Title" SortExpression="CMSTitle" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("CMSID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("CMSID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("CMSID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this page?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFStore" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
