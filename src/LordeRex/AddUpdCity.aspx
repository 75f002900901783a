<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdCity.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdCity" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>City</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('DdCountry').value == '0') { alert('Please select the country'); return false; }
            if (document.getElementById('DdState').value == '0') { alert('Please select the state'); return false; }
            if (document.getElementById('txtCity').value.trim() == '') { alert('Please enter the city name'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1><asp:Label ID="lblHeader" runat="server" Text="Add City" /></h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Country <asp:DropDownList ID="DdCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdCountry_SelectedIndexChanged" /></p>
        <p>State <asp:DropDownList ID="DdState" runat="server" /></p>
        <p>City name <asp:TextBox ID="txtCity" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
