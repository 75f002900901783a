<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdConferenceData.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdConferenceData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conference</title>
    <script type="text/javascript">
        function pagecheck1() {
            if (document.getElementById('DdConferenceCategory').value == '0') { alert('Please select the category'); return false; }
            if (document.getElementById('txtConferenceTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            if (isNaN(parseInt(document.getElementById('txtConferencePrice').value)) || isNaN(parseInt(document.getElementById('txtConferencePriceForMember').value))) { alert('Please enter the prices'); return false; }
            return true;
        }
        function pagecheck() { return pagecheck1(); }
        function validateImage(input) {
            if (input.value != '' && !/\.(jpg|jpeg|gif|png)$/i.test(input.value)) { alert('Please choose a jpg, gif or png image'); input.value = ''; return false; }
            return true;
        }
        function validateFileUploadT(input) { return validateImage(input); }
        function validateFileUploadL(input) { return validateImage(input); }
        function removeDocument(hidden, panel) {
            document.getElementById(hidden).value = '1';
            document.getElementById(panel).style.display = 'none';
            return false;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Conference</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category <asp:DropDownList ID="DdConferenceCategory" runat="server" /></p>
        <p>Title <asp:TextBox ID="txtConferenceTitle" runat="server" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>Title URL <asp:TextBox ID="txtTitleURL" runat="server" /></p>
        <p>Thumbnail image <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <p>Large image <input type="file" id="LargeImg1" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
        <p>Table of contents <input type="file" id="Dodument" runat="server" />
            <span id="PnlImage10" runat="server" visible="false"><asp:Label ID="lblDoc" runat="server" />
                <asp:Literal ID="ltrDodumentView" runat="server" /> <a href="#" onclick="return removeDocument('hndImage10', 'PnlImage10');">Remove</a></span>
            <asp:HiddenField ID="hndImage10" runat="server" Value="0" /></p>
        <p>Brochure <input type="file" id="Dodument1" runat="server" />
            <span id="PnlImage101" runat="server" visible="false"><asp:Label ID="lblDoc1" runat="server" />
                <asp:Literal ID="ltrDodumentView1" runat="server" /> <a href="#" onclick="return removeDocument('hndImage101', 'PnlImage101');">Remove</a></span>
            <asp:HiddenField ID="hndImage101" runat="server" Value="0" /></p>
        <p>Price <asp:TextBox ID="txtConferencePrice" runat="server" /></p>
        <p>Price for members <asp:TextBox ID="txtConferencePriceForMember" runat="server" /></p>
        <p>Third party link <asp:TextBox ID="txtThirdPartyLink" runat="server" /></p>
        <p>Small description <asp:TextBox ID="txtConferenceSmallDesc" runat="server" TextMode="MultiLine" /></p>
        <p>Description <textarea id="textarea1" runat="server"></textarea></p>
        <p>Meta title <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <p>Meta schema <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (unticked: members only)" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
