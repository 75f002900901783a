<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdBlogData.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdBlogData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Blog Post</title>
    <script type="text/javascript">
        function pagecheck1() {
            if (document.getElementById('DdBlogCategory').value == '0') { alert('Please choose a blog category'); return false; }
            if (document.getElementById('txtBlogTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            if (document.getElementById('txtTitleURL').value.trim() == '') { alert('Please enter the URL'); return false; }
            return true;
        }
        function pagecheck() { return pagecheck1(); }
        function validateImage(input) {
            if (input.value != '' && !/\.(jpe?g|gif|png)$/i.test(input.value)) { alert('Please choose a jpg, gif or png image'); input.value = ''; return false; }
            return true;
        }
        function validateFileUploadT(input) { return validateImage(input); }
        function validateFileUploadL(input) { return validateImage(input); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Blog Post</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category: <asp:DropDownList ID="DdBlogCategory" runat="server" /></p>
        <p>Title: <asp:TextBox ID="txtBlogTitle" runat="server" MaxLength="500" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>URL: <asp:TextBox ID="txtTitleURL" runat="server" MaxLength="500" /></p>
        <p>Thumbnail: <input type="file" id="ThumbImg1" runat="server" accept=".jpg,.jpeg,.gif,.png" />
            <asp:Image ID="Image1" runat="server" Visible="false" Width="100" /></p>
        <p>Large image: <input type="file" id="LargeImg1" runat="server" accept=".jpg,.jpeg,.gif,.png" />
            <asp:Image ID="Image2" runat="server" Visible="false" Width="100" /></p>
        <p>Short description: <asp:TextBox ID="txtBlogSmallDesc" runat="server" TextMode="MultiLine" /></p>
        <p>Post: <textarea id="textarea1" runat="server" rows="10" cols="80"></textarea></p>
        <p>Meta title: <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords: <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description: <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <p>Meta schema: <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
