<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdConclusionPaperData.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdConclusionPaperData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Conclusion Paper</title>
    <script type="text/javascript">
        function pagecheck1() {
            if (document.getElementById('DdConclusionPaperCategory').value == '0') { alert('Please select the category'); return false; }
            if (document.getElementById('txtConclusionPaperTitle').value.trim() == '') { alert('Please enter the title'); return false; }
            return true;
        }
        function pagecheck() { return pagecheck1(); }
        function validateFile(input) {
            if (input.value != '' && !/\.(jpe?g|gif|png)$/i.test(input.value)) { alert('Please choose a jpg, gif or png image.'); input.value = ''; return false; }
            return true;
        }
        function validateFileUploadT(input) { return validateFile(input); }
        function validateFileUploadL(input) { return validateFile(input); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Conclusion Paper</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category: <asp:DropDownList ID="DdConclusionPaperCategory" runat="server" /></p>
        <p>Title: <asp:TextBox ID="txtConclusionPaperTitle" runat="server" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>Title URL: <asp:TextBox ID="txtTitleURL" runat="server" /></p>
        <p>Thumbnail: <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <p>Large image: <input type="file" id="LargeImg1" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
        <p>Small description: <asp:TextBox ID="txtConclusionPaperSmallDesc" runat="server" TextMode="MultiLine" /></p>
        <p>Description: <textarea id="textarea1" runat="server"></textarea></p>
        <p>Meta title: <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords: <asp:TextBox ID="txtMetaKeywords" runat="server" TextMode="MultiLine" /></p>
        <p>Meta descriptions: <asp:TextBox ID="txtMetaDescriptions" runat="server" TextMode="MultiLine" /></p>
        <p>Meta schema: <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" /></p>
        <p><asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="For everyone (unticked: members only)" /></p>
        <asp:Repeater ID="RptrUserType" runat="server" Visible="false">
            <HeaderTemplate><p>User types:</p></HeaderTemplate>
            <ItemTemplate>
                <asp:HiddenField ID="hdnUserTypeID" runat="server" Value='<%# Eval("UserTypeID") %>' />
                <asp:CheckBox ID="CheckBoxUserType" runat="server" Text='<%# Eval("UserTypeName") %>' />
            </ItemTemplate>
        </asp:Repeater>
        <asp:HiddenField ID="hdnSelectSize" runat="server" />
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
