<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageTeam.aspx.cs" Inherits="CyleVio.LordeRex.ManageTeam" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Team</title>
    <script type="text/javascript">
        function pagestatuscheck() {
            if (document.getElementById("DDUpdateStatus").value == "0") { alert("Please choose an action"); return false; }
            var ids = [], boxes = document.getElementsByName("chkSelect");
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert("Please select at least one record"); return false; }
            document.getElementById("hdnIDData").value = ids.join(",");
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Team</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />,
            active: <asp:Literal ID="ltrTotalActiveData" runat="server" />,
            inactive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />,
            on home: <asp:Literal ID="ltrDisplayOnHomeData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DDType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDType_SelectedIndexChanged">
                <asp:ListItem Value="">All</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
                <asp:ListItem Value="DisplayOnHome=1">On home</asp:ListItem>
            </asp:DropDownList>
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Value="">All Team Types</asp:ListItem>
                <asp:ListItem>Chairman and Editorial Director</asp:ListItem>
                <asp:ListItem>Editorial Team</asp:ListItem>
                <asp:ListItem>Research Team</asp:ListItem>
                <asp:ListItem>Advisory Board</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Team Member" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvTeam" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvTeam_PageIndexChanging" OnRowCommand="GvTeam_RowCommand"
            OnRowDeleting="GvTeam_RowDeleting" OnSorting="GvTeam_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("TeamID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="TeamName" HeaderText="Name" SortExpression="TeamName" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("TeamID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="TeamType" HeaderText="Team Type" SortExpression="TeamType" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Home" SortExpression="DisplayOnHome">
                    <ItemTemplate><%# Eval("DisplayOnHome").ToString() == "1" ? "Yes" : "No" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("TeamID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("TeamID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this team member?');" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <div id="PnlAction" runat="server">
            <asp:Label ID="lblTotalNoOFStore" runat="server" />
            <asp:DropDownList ID="DDUpdateStatus" runat="server">
                <asp:ListItem Value="0">Select Action</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
                <asp:ListItem Value="DisplayOnHome=1">Display on home</asp:ListItem>
                <asp:ListItem Value="DisplayOnHome=0">Remove from home</asp:ListItem>
                <asp:ListItem Value="Delete">Delete</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnAction" runat="server" Text="Apply" OnClick="btnAction_Click" OnClientClick="return pagestatuscheck();" />
            <asp:HiddenField ID="hdnIDData" runat="server" />
        </div>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
