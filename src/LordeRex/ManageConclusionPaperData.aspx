<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageConclusionPaperData.aspx.cs" Inherits="CyleVio.LordeRex.ManageConclusionPaperData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conclusion Papers</title>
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
        <h1>Conclusion Papers</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />,
            active: <asp:Literal ID="ltrTotalActiveData" runat="server" />,
            inactive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />,
            for everyone: <asp:Literal ID="ltrTotalPublicData" runat="server" />,
            members only: <asp:Literal ID="ltrTotalUserData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Value="">All</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="DdConclusionPaperCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdConclusionPaperCategory_SelectedIndexChanged" />
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Conclusion Paper" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="GvConclusionPaperData" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvConclusionPaperData_PageIndexChanging" OnRowCommand="GvConclusionPaperData_RowCommand"
            OnRowDeleting="GvConclusionPaperData_RowDeleting" OnSorting="GvConclusionPaperData_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("ConclusionPaperID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ConclusionPaperTitle" HeaderText="Title" SortExpression="ConclusionPaperTitle" />
                <asp:BoundField DataField="ConclusionPaperCategoryName" HeaderText="Category" SortExpression="ConclusionPaperCategoryName" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="For" SortExpression="DisplayForUserOrPublic">
                    <ItemTemplate><%# Eval("DisplayForUserOrPublic").ToString() == "1" ? "Everyone" : "Members" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("ConclusionPaperID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("ConclusionPaperID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this paper?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div id="PnlAction" runat="server">
            <asp:Label ID="lblTotalNoOFStore" runat="server" />
            <asp:DropDownList ID="DDUpdateStatus" runat="server">
                <asp:ListItem Value="0">Choose an action</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
                <asp:ListItem Value="DisplayForUserOrPublic=1">Members only</asp:ListItem>
                <asp:ListItem Value="DisplayForUserOrPublic=0">For everyone</asp:ListItem>
                <asp:ListItem Value="Delete">Delete</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnAction" runat="server" Text="Apply" OnClick="btnAction_Click" />
            <asp:HiddenField ID="hdnIDData" runat="server" />
        </div>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
