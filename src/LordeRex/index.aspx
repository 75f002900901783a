<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="CyleVio.LordeRex.index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Admin Login</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtUserName').value == '' || document.getElementById('txtPassword').value == '') {
                alert('Please enter user name and password');
                return false;
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h1>Admin Login</h1>
        <asp:Label ID="lblMsg" runat="server" />
        <p>User name <asp:TextBox ID="txtUserName" runat="server" /></p>
        <p>Password <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
    </form>
</body>
</html>
