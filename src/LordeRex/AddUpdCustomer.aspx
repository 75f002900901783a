<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdCustomer.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdCustomer" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Customer</title>
    <script type="text/javascript">
        function pagecheckAddUpdCustomerProfile() {
            var need = ['txtFullName', 'txtEmailID', 'txtMobileNo', 'txtCustomerPassword'];
            if (document.getElementById('btnSave').value == 'Update') need.pop(); // an empty password keeps the current one
            for (var i = 0; i < need.length; i++)
                if (document.getElementById(need[i]).value.trim() == '') { alert('Please fill in name, e-mail, mobile and password'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1><asp:Label ID="lblHeader" runat="server" Text="Add Customer" /></h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Customer type: <asp:DropDownList ID="DdCustomerType" runat="server" Enabled="false" DataSourceID="odsUserType"
            DataTextField="UserTypeName" DataValueField="UserTypeName" AppendDataBoundItems="true">
            <asp:ListItem Value="">None</asp:ListItem>
        </asp:DropDownList>
        <asp:ObjectDataSource ID="odsUserType" runat="server" TypeName="Component.UserType" SelectMethod="SelectAllUserTypeForAdmin" /></p>
        <p>Registered as (user type): <asp:TextBox ID="txtCustomerType" runat="server" /></p>
        <div id="PnlType" runat="server" visible="false">
            <asp:Literal ID="ltrType" runat="server" />: <asp:TextBox ID="txtTypeID" runat="server" ReadOnly="true" />
        </div>
        <p>Full name: <asp:TextBox ID="txtFullName" runat="server" /></p>
        <p>Designation: <asp:TextBox ID="txtCustomerDesignation" runat="server" /></p>
        <p>Company: <asp:TextBox ID="txtCustomerCompany" runat="server" /></p>
        <p>Mobile: <asp:TextBox ID="txtMobileNo" runat="server" /></p>
        <p>E-mail: <asp:TextBox ID="txtEmailID" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtCustomerPassword" runat="server" /></p>
        <p>City: <asp:TextBox ID="txtCustomerCity" runat="server" /></p>
        <p>Mode of communication: <asp:TextBox ID="txtCustomerModeOfCommunication" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" /></p>
        <asp:HiddenField ID="hdnData" runat="server" Value="0" />
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
