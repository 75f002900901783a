<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdBestSellingReportData.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdBestSellingReportData" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Best Selling Report</title>
    <script type="text/javascript">
        function val(id) { return document.getElementById(id).value.trim(); }
        function pagecheck1() {
            if (document.getElementById('DdBestSellingReportCategory').value == '0') { alert('Please select the category'); return false; }
            if (val('txtBestSellingReportTitle') == '') { alert('Please enter the title'); return false; }
            if (!/^\d+$/.test(val('txtBestSellingReportPrice')) || !/^\d+$/.test(val('txtBestSellingReportPriceForMember'))) { alert('Please enter whole-number prices'); return false; }
            return true;
        }
        function pagecheck() {
            if (!pagecheck1()) return false;
            if (val('ThumbImg1') == '') { alert('Please choose the small image'); return false; }
            return true;
        }
        function validateFileUpload(input) {
            if (input.value != '' && !/\.(jpe?g|gif|png)$/i.test(input.value)) { alert('Please choose a jpg, gif or png image'); input.value = ''; return false; }
            return true;
        }
        function validateFileUploadT(input) { return validateFileUpload(input); }
        function validateFileUploadL(input) { return validateFileUpload(input); }
        function removeDoc(panel, hidden) { document.getElementById(panel).style.display = 'none'; document.getElementById(hidden).value = '1'; return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Best Selling Report</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Category <asp:DropDownList ID="DdBestSellingReportCategory" runat="server" /></p>
        <p>Title <asp:TextBox ID="txtBestSellingReportTitle" runat="server" AutoPostBack="true" OnTextChanged="txtTitle_TextChanged" /></p>
        <p>Title URL <asp:TextBox ID="txtTitleURL" runat="server" /></p>
        <p>Small image <input type="file" id="ThumbImg1" runat="server" /> <asp:Image ID="Image1" runat="server" Visible="false" /></p>
        <p>Large image <input type="file" id="LargeImg1" runat="server" /> <asp:Image ID="Image2" runat="server" Visible="false" /></p>
        <p>Table of contents <input type="file" id="Dodument" runat="server" />
            <span id="PnlImage10" runat="server" visible="false"><asp:Label ID="lblDoc" runat="server" /> <asp:Literal ID="ltrDodumentView" runat="server" />
                <a href="#" onclick="return removeDoc('PnlImage10', 'hndImage10');">Remove</a></span>
            <asp:HiddenField ID="hndImage10" runat="server" Value="0" /></p>
        <p>Brochure <input type="file" id="Dodument1" runat="server" />
            <span id="PnlImage101" runat="server" visible="false"><asp:Label ID="lblDoc1" runat="server" /> <asp:Literal ID="ltrDodumentView1" runat="server" />
                <a href="#" onclick="return removeDoc('PnlImage101', 'hndImage101');">Remove</a></span>
            <asp:HiddenField ID="hndImage101" runat="server" Value="0" /></p>
        <p>Company demographics <input type="file" id="Dodument2" runat="server" />
            <span id="PnlImage102" runat="server" visible="false"><asp:Label ID="lblDoc2" runat="server" /> <asp:Literal ID="ltrDodumentView2" runat="server" />
                <a href="#" onclick="return removeDoc('PnlImage102', 'hndImage102');">Remove</a></span>
            <asp:HiddenField ID="hndImage102" runat="server" Value="0" /></p>
        <p>Price <asp:TextBox ID="txtBestSellingReportPrice" runat="server" /></p>
        <p>Price for members <asp:TextBox ID="txtBestSellingReportPriceForMember" runat="server" /></p>
        <p>Small description <asp:TextBox ID="txtBestSellingReportSmallDesc" runat="server" TextMode="MultiLine" /></p>
        <p>Description <textarea id="textarea1" runat="server"></textarea></p>
        <p>Meta title <asp:TextBox ID="txtMetaTitle" runat="server" /></p>
        <p>Meta keywords <asp:TextBox ID="txtMetaKeywords" runat="server" /></p>
        <p>Meta descriptions <asp:TextBox ID="txtMetaDescriptions" runat="server" /></p>
        <p>Meta schema <asp:TextBox ID="txtMetaSchema" runat="server" TextMode="MultiLine" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" />
            <asp:CheckBox ID="chkDisplayOnHome" runat="server" Text="Display on home" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (not members only)" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
