<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageVideo.aspx.cs" Inherits="CyleVio.LordeRex.ManageVideo" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Videos</title>
    <script type="text/javascript">
        function pagestatuscheck() {
            var ids = [], boxes = document.getElementsByName('chkSelect');
            for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
            if (ids.length == 0) { alert('Please select at least one record'); return false; }
            if (document.getElementById('DDUpdateStatus').value == '0') { alert('Please choose an action'); return false; }
            document.getElementById('hdnIDData').value = ids.join(',');
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Videos</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />,
            active: <asp:Literal ID="ltrTotalActiveData" runat="server" />,
            inactive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />,
            public: <asp:Literal ID="ltrTotalPublicData" runat="server" />,
            members: <asp:Literal ID="ltrTotalUserData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Value="">All</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=1">Active</asp:ListItem>
                <asp:ListItem Value="ActiveStatus=0">Inactive</asp:ListItem>
                <asp:ListItem Value="DisplayForUserOrPublic=1">Public</asp:ListItem>
                <asp:ListItem Value="DisplayForUserOrPublic=0">Members</asp:ListItem>
            </asp:DropDownList>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Video" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="GvVideo" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" AllowSorting="true"
            OnPageIndexChanging="GvVideo_PageIndexChanging" OnRowCommand="GvVideo_RowCommand"
            OnRowDeleting="GvVideo_RowDeleting" OnSorting="GvVideo_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("VideoID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="VideoName" HeaderText="Video" SortExpression="VideoName" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "Inactive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="For" SortExpression="DisplayForUserOrPublic">
                    <ItemTemplate><%# Eval("DisplayForUserOrPublic").ToString() == "1" ? "Public" : "Members" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" CommandArgument='<%# Eval("VideoID") %>' Text="Edit" />
                        <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" CommandArgument='<%# Eval("VideoID") %>' Text="Delete"
                            OnClientClick="return confirm('Delete this video?');" />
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
                <asp:ListItem Value="DisplayForUserOrPublic=1">Members only</asp:ListItem>
                <asp:ListItem Value="DisplayForUserOrPublic=0">Public</asp:ListItem>
                <asp:ListItem Value="Delete">Delete</asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="btnAction" runat="server" Text="Apply" OnClick="btnAction_Click" />
            <asp:HiddenField ID="hdnIDData" runat="server" />
        </div>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
