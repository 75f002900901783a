<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdClientLogo.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdClientLogo" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Client</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtClientLogo').value.trim() == '') { alert('Please enter the client name'); return false; }
            var f = document.getElementById('txtCategoryImage');
            if (f.value != '' && !/\.(jpg|jpeg|gif|png)$/i.test(f.value)) { alert('Please choose a jpg, gif or png image'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
        function pagecheck1() { return pagecheck(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Client</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Client name: <asp:TextBox ID="txtClientLogo" runat="server" MaxLength="200" /></p>
        <p>Logo: <input type="file" id="txtCategoryImage" runat="server" /> <asp:Image ID="CategoryImageThumb" runat="server" Visible="false" /></p>
        <p>Description: <textarea id="textarea1" runat="server" rows="6" cols="80"></textarea></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" />
            <asp:CheckBox ID="chkDisplayOnHome" runat="server" Text="Display on home" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
