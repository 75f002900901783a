<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdGallery.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdGallery" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Gallery Image</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('DdGalleryCategory').value == '0') { alert('Please choose a category'); return false; }
            if (document.getElementById('txtGallery').value.trim() == '') { alert('Please enter the image name'); return false; }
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
        <h1>Gallery Image</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category: <asp:DropDownList ID="DdGalleryCategory" runat="server" /></p>
        <p>Image name: <asp:TextBox ID="txtGallery" runat="server" MaxLength="200" /></p>
        <p>Image: <input type="file" id="txtCategoryImage" runat="server" accept=".jpg,.jpeg,.gif,.png" />
            <asp:Image ID="CategoryImageThumb" runat="server" Visible="false" Width="100" /></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (unticked: members only)" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
