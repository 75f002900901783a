<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageBlogCategory.aspx.cs" Inherits="CyleVio.LordeRex.ManageBlogCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Blog Categories</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Blog Categories</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Category" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvBlogCategory" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvBlogCategory_PageIndexChanging" OnRowCommand="GvBlogCategory_RowCommand"
            OnRowDeleting="GvBlogCategory_RowDeleting" OnSorting="GvBlogCategory_Sorting">
            <Columns>
                <asp:BoundField DataField="BlogCategoryName" HeaderText="Category" SortExpression="BlogCategoryName" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("BlogCategoryID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="BlogCategoryNameURL" HeaderText="URL" SortExpression="BlogCategoryNameURL" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("BlogCategoryID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("BlogCategoryID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this category?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFStore" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
