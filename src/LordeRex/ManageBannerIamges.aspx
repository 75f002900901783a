<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageBannerIamges.aspx.cs" Inherits="CyleVio.LordeRex.ManageBannerIamges" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Banners</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Banners</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:DropDownList ID="DdBannerType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdBannerType_SelectedIndexChanged">
                <asp:ListItem Value="">All</asp:ListItem>
                <asp:ListItem>Main Banner For Home</asp:ListItem>
                <asp:ListItem>Right Side Banner</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnAdd" runat="server" Text="Add Banner" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvBanner" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvBanner_PageIndexChanging" OnRowCommand="GvBanner_RowCommand"
            OnRowDeleting="GvBanner_RowDeleting" OnSorting="GvBanner_Sorting">
            <Columns>
                <asp:BoundField DataField="BannerTitle" HeaderText="Title" SortExpression="BannerTitle" />
                <asp:BoundField DataField="BannerType" HeaderText="Type" SortExpression="BannerType" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("BannerID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("BannerID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("BannerID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this banner?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
