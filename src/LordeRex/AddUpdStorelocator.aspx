<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdStorelocator.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdStorelocator" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Store Locator</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtStorelocatorTitle').value.trim() == '') { alert('Please enter the store name'); return false; }
            if (document.getElementById('DdState').value == '0') { alert('Please select the state'); return false; }
            if (document.getElementById('DdCity').value == '0') { alert('Please select the city'); return false; }
            if (document.getElementById('DdLocation').value == '0') { alert('Please select the location'); return false; }
            if (isNaN(parseInt(document.getElementById('txtDisplayOrder').value))) { alert('Please enter the display order'); return false; }
            return true;
        }
        function pagecheck1() {
            return pagecheck();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1><asp:Label ID="lblHeader" runat="server" Text="Add Store Locator" /></h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Store name <asp:TextBox ID="txtStorelocatorTitle" runat="server" /></p>
        <p>Phone <asp:TextBox ID="txtPhone" runat="server" /></p>
        <p>Email <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p>FSSAI <asp:TextBox ID="txtFSSAI" runat="server" /></p>
        <p>Latitude <asp:TextBox ID="txtlatitude" runat="server" /> Longitude <asp:TextBox ID="txtlongitude" runat="server" /></p>
        <p>State <asp:DropDownList ID="DdState" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdState_SelectedIndexChanged" /></p>
        <p>City <asp:DropDownList ID="DdCity" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdCity_SelectedIndexChanged" /></p>
        <p>Location <asp:DropDownList ID="DdLocation" runat="server" /></p>
        <p>Address <asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" /></p>
        <p>Map link <asp:TextBox ID="txtMapLink" runat="server" /></p>
        <p>Display order <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
