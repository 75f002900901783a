<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdCMS.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdCMS" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Page</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtCMSTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
        function pagecheck1() { return pagecheck(); }
        function validateImage(f) {
            if (f.value != '' && !/\.(jpg|jpeg|gif|png)$/i.test(f.value)) { alert('Please choose a jpg, gif or png image'); f.value = ''; return false; }
            return true;
        }
        function validateFileUploadT(f) { return validateImage(f); }
        function validateFileUploadL(f) { return validateImage(f); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Page</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Title: <asp:TextBox ID="txtCMSTitle" runat="server" MaxLength="200" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>URL: <asp:TextBox ID="txtTitleURL" runat="server" MaxLength="200" /></p>
        <div id="PnlBanner" runat="server">
            <p>Banner 1 image: <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
            <p>Banner 1 heading: <asp:TextBox ID="txtBanner1Heading" runat="server" /></p>
            <p>Banner 1 punchline: <asp:TextBox ID="txtBanner1Punchline" runat="server" /></p>
            <p>Banner 2 image: <input type="file" id="LargeImg1" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
            <p>Banner 2 heading: <asp:TextBox ID="txtBanner2Heading" runat="server" /></p>
            <p>Banner 2 punchline: <asp:TextBox ID="txtBanner2Punchline" runat="server" /></p>
        </div>
        <p>Small description: <asp:TextBox ID="txtCMSSmallDesc" runat="server" TextMode="MultiLine" /></p>
        <div id="pnlDescription" runat="server">
            <p>Description: <textarea id="textarea1" runat="server" rows="10" cols="80"></textarea></p>
        </div>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" />
            <asp:CheckBox ID="chkDisplyaOnHome" runat="server" Text="Display on home" /></p>
        <p>Meta title: <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords: <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description: <asp:TextBox ID="txtMetaDescriptions" runat="server" /></p>
        <p>Meta schema: <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
