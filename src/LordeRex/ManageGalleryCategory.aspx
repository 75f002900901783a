<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageGalleryCategory.aspx.cs" Inherits="CyleVio.LordeRex.ManageGalleryCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Gallery Categories</title>
    <script type="text/javascript">
        function pagestatuscheck() {
            var ids = [], boxes = document.getElementsByName('chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('Please select at least one record'); return false; }
            document.getElementById('hdnIDData').value = ids.join(',');
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Gallery Categories</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />,
            active: <asp:Literal ID="ltrTotalActiveData" runat="server" />,
            inactive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Value="">All</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Category" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvGalleryCategory" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvGalleryCategory_PageIndexChanging" OnRowCommand="GvGalleryCategory_RowCommand"
            OnRowDeleting="GvGalleryCategory_RowDeleting" OnSorting="GvGalleryCategory_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("GalleryCategoryID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="GalleryCategoryName" HeaderText="Category" SortExpression="GalleryCategoryName" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("GalleryCategoryID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Image">
                    <ItemTemplate><img src='/GalveNex/GalleryCategoryImage/<%# Eval("GalleryCategoryImages") %>' alt="" width="60" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("GalleryCategoryID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("GalleryCategoryID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this category?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div id="PnlAction" runat="server">
            <asp:Label ID="lblTotalNoOFStore" runat="server" />
            <asp:Button ID="btnActive" runat="server" Text="Active" OnClick="btnActive_Click" />
            <asp:Button ID="btnInActive" runat="server" Text="InActive" OnClick="btnInActive_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
            <asp:HiddenField ID="hdnIDData" runat="server" />
        </div>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
