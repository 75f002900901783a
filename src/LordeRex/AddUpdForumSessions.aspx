<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdForumSessions.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdForumSessions" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Forum Session</title>
    <script type="text/javascript">
        function pagecheck1() {
            if (document.getElementById('txtForumSessionsTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            if (document.getElementById('txtForumSessionsDate').value.trim() == '') { alert('Please enter the date'); return false; }
            if (isNaN(parseInt(document.getElementById('txtDisplayOrder').value))) { alert('Please enter the display order'); return false; }
            return true;
        }
        function pagecheck() { return pagecheck1(); }
        function validateImage(input) {
            if (input.value != '' && !/\.(jpg|jpeg|gif|png)$/i.test(input.value)) { alert('Please choose a jpg, gif or png image'); input.value = ''; return false; }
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
        <h1><asp:Label ID="lblHeader" runat="server" Text="Forum Session" /></h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Type <asp:DropDownList ID="DdForumSessionss" runat="server">
            <asp:ListItem Text="Forum Session" Value="Forum Session" />
            <asp:ListItem Text="Webinar" Value="Webinar" />
            <asp:ListItem Text="Round Table" Value="Round Table" />
        </asp:DropDownList></p>
        <p>Title <asp:TextBox ID="txtForumSessionsTitle" runat="server" AutoPostBack="true" OnTextChanged="txtForumSessionsTitle_TextChanged" /></p>
        <p>Title URL <asp:TextBox ID="txtForumSessionssTitleUrl" runat="server" /></p>
        <p>Thumbnail image <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <p>Large image <input type="file" id="LargeImg1" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
        <p>Date (MM/dd/yyyy) <asp:TextBox ID="txtForumSessionsDate" runat="server" /></p>
        <p>Time <asp:TextBox ID="txtForumSessionsTime" runat="server" /></p>
        <p>Speaker <asp:TextBox ID="txtForumSessionsSpeaker" runat="server" /></p>
        <p>Location (map link) <asp:TextBox ID="txtForumSessionsLocation" runat="server" /> <asp:Literal ID="ltrForumSessionsLocation" runat="server" /></p>
        <p>Small description <asp:TextBox ID="txtSmallDescription" runat="server" TextMode="MultiLine" /></p>
        <p>Description <textarea id="textarea1" runat="server"></textarea></p>
        <p>Display order <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" />
            <asp:CheckBox ID="chkDisplayOnHome" runat="server" Text="Display on home" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (unticked: members only)" /></p>
        <p>Meta title <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta description <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
