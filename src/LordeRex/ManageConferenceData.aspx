<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageConferenceData.aspx.cs" Inherits="CyleVio.LordeRex.ManageConferenceData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conferences</title>
    <script type="text/javascript">
        function pagestatuscheck() {
            if (document.getElementById('DDUpdateStatus').value == '0') { alert('Please choose an action'); return false; }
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
        <h1>Conferences</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <div id="PnlTotalData" runat="server">
            Total: <asp:Literal ID="ltrTotalData" runat="server" />
            Active: <asp:Literal ID="ltrTotalActiveData" runat="server" />
            InActive: <asp:Literal ID="ltrTotalInActiveData" runat="server" />
            Public: <asp:Literal ID="ltrTotalPublicData" runat="server" />
            Members only: <asp:Literal ID="ltrTotalUserData" runat="server" />
        </div>
        <p>
            <asp:DropDownList ID="DdConferenceCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdConferenceCategory_SelectedIndexChanged" />
            <asp:DropDownList ID="DdTeamType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdTeamType_SelectedIndexChanged">
                <asp:ListItem Text="All" Value="" />
                <asp:ListItem Text="Active" Value="ActiveStatus=1" />
                <asp:ListItem Text="InActive" Value="ActiveStatus=0" />
                <asp:ListItem Text="Public" Value="DisplayForUserOrPublic=1" />
                <asp:ListItem Text="Members only" Value="DisplayForUserOrPublic=0" />
            </asp:DropDownList>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Conference" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="GvConferenceData" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvConferenceData_PageIndexChanging" OnRowCommand="GvConferenceData_RowCommand"
            OnRowDeleting="GvConferenceData_RowDeleting" OnSorting="GvConferenceData_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><input type="checkbox" name="chkSelect" value='<%# Eval("ConferenceID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="ConferenceTitle" HeaderText="Title" SortExpression="ConferenceTitle" />
                <asp:BoundField DataField="ConferenceCategoryName" HeaderText="Category" SortExpression="ConferenceCategoryName" />
                <asp:BoundField DataField="ConferencePrice" HeaderText="Price" SortExpression="ConferencePrice" />
                <asp:BoundField DataField="ConferencePriceForMember" HeaderText="Member price" SortExpression="ConferencePriceForMember" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "InActive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Shown to" SortExpression="DisplayForUserOrPublic">
                    <ItemTemplate><%# Eval("DisplayForUserOrPublic").ToString() == "1" ? "Public" : "Members" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnGvEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("ConferenceID") %>' />
                        <asp:Button ID="btnGvDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("ConferenceID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFStore" runat="server" /></p>
        <div id="PnlAction" runat="server">
            <asp:DropDownList ID="DDUpdateStatus" runat="server">
                <asp:ListItem Text="Select Action" Value="0" />
                <asp:ListItem Text="Active" Value="ActiveStatus=1" />
                <asp:ListItem Text="InActive" Value="ActiveStatus=0" />
                <asp:ListItem Text="User" Value="DisplayForUserOrPublic=1" />
                <asp:ListItem Text="Public" Value="DisplayForUserOrPublic=0" />
                <asp:ListItem Text="Delete" Value="Delete" />
            </asp:DropDownList>
            <asp:Button ID="btnAction" runat="server" Text="Apply" OnClick="btnAction_Click" />
        </div>
        <asp:HiddenField ID="hdnIDData" runat="server" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
