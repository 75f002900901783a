<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdBlogCategory.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdBlogCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Blog Category</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtBlogCategory').value.trim() == '') { alert('Please enter the category name'); return false; }
            if (document.getElementById('txtTitleURL').value.trim() == '') { alert('Please enter the URL'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Blog Category</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category name: <asp:TextBox ID="txtBlogCategory" runat="server" MaxLength="200" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>URL: <asp:TextBox ID="txtTitleURL" runat="server" MaxLength="200" /></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p>Meta title: <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords: <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description: <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <p>Meta schema: <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" /></p>
        <asp:CheckBox ID="chkDisplay" runat="server" Visible="false" />
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
