<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageConferenceCategory.aspx.cs" Inherits="CyleVio.LordeRex.ManageConferenceCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conference Categories</title>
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
        <h1>Conference Categories</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />
            Active: <asp:Literal ID="ltrTotalActiveData" runat="server" />
            InActive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Text="All" Value="" />
                <asp:ListItem Text="Active" Value="ActiveStatus=1" />
                <asp:ListItem Text="InActive" Value="ActiveStatus=0" />
            </asp:DropDownList>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Conference Category" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvConferenceCategory" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvConferenceCategory_PageIndexChanging" OnRowCommand="GvConferenceCategory_RowCommand"
            OnRowDeleting="GvConferenceCategory_RowDeleting" OnSorting="GvConferenceCategory_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("ConferenceCategoryID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ConferenceCategoryName" HeaderText="Category" SortExpression="ConferenceCategoryName" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("ConferenceCategoryID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "InActive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnGvEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("ConferenceCategoryID") %>' />
                        <asp:Button ID="btnGvDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("ConferenceCategoryID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFStore" runat="server" /></p>
        <div id="PnlAction" runat="server">
            <asp:Button ID="btnActive" runat="server" Text="Active" OnClick="btnActive_Click" />
            <asp:Button ID="btnInActive" runat="server" Text="InActive" OnClick="btnInActive_Click" />
            <asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
        </div>
        <asp:HiddenField ID="hdnIDData" runat="server" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
