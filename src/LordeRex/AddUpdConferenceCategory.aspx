<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdConferenceCategory.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdConferenceCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conference Category</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtConferenceCategory').value.trim() == '') { alert('Please enter the category name'); return false; }
            if (isNaN(parseInt(document.getElementById('txtDisplayOrder').value))) { alert('Please enter the display order'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Conference Category</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category name <asp:TextBox ID="txtConferenceCategory" runat="server" /></p>
        <p>Display order <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p>Meta title <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <p>Meta schema <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" /></p>
        <asp:CheckBox ID="chkDisplay" runat="server" Visible="false" />
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
