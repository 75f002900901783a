<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserDashboardLogout.aspx.cs" Inherits="CyleVio.UserDashboardLogout" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Log Out</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>You have been logged out. <a href="/">Home</a></p>
    </form>
</body>
</html>
