<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdBannerIamges.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdBannerIamges" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Banner</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('DdBannerType').value == '') { alert('Please choose the banner type'); return false; }
            if (document.getElementById('txtBannerTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
        function pagecheck1() { return pagecheck(); }
        function validateImage(f) {
            if (f.value != '' && !/\.(jpg|jpeg|gif|png)$/i.test(f.value)) { alert('Please choose a jpg, gif or png image'); f.value = ''; return false; }
            return true;
        }
        function validateFileUploadS(f) { return validateImage(f); }
        function validateFileUploadL(f) { return validateImage(f); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Banner</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Type:
            <asp:DropDownList ID="DdBannerType" runat="server">
                <asp:ListItem Value="">Select Banner Type</asp:ListItem>
                <asp:ListItem>Main Banner For Home</asp:ListItem>
                <asp:ListItem>Right Side Banner</asp:ListItem>
            </asp:DropDownList></p>
        <p>Title: <asp:TextBox ID="txtBannerTitle" runat="server" MaxLength="200" /></p>
        <p>Image (size <asp:Literal ID="LtrBannerSize" runat="server" />):
            <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <div id="pnlRightnotOpen" runat="server">
            <p>Mobile image: <input type="file" id="ThumbImg2" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
        </div>
        <p>Small description: <asp:TextBox ID="txtBannerSmallDecription" runat="server" TextMode="MultiLine" /></p>
        <p>Link: <asp:TextBox ID="txtBannerLink" runat="server" /></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
