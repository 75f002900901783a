<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdVideo.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdVideo" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Video</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtVideo').value.trim() == '') { alert('Please enter the video name'); return false; }
            if (document.getElementById('txtProductVideo').value.trim() == '') { alert('Please enter the video link'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Video</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Video name: <asp:TextBox ID="txtVideo" runat="server" MaxLength="500" /></p>
        <p>Video link: <asp:TextBox ID="txtProductVideo" runat="server" MaxLength="500" /> <asp:Literal ID="ltrProductVideo" runat="server" /></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (unticked: members of the user types below only)" /></p>
        <p>User types:
            <asp:Repeater ID="RptrUserType" runat="server" Visible="false">
                <ItemTemplate>
                    <asp:HiddenField ID="hdnUserTypeID" runat="server" Value='<%# Eval("UserTypeID") %>' />
                    <asp:CheckBox ID="CheckBoxUserType" runat="server" Text='<%# Eval("UserTypeName") %>' />
                </ItemTemplate>
            </asp:Repeater>
            <asp:HiddenField ID="hdnSelectSize" runat="server" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
