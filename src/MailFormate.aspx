<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MailFormate.cs" Inherits="CyleVio.MailFormate" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Mail format</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>The sample mail has been sent.</p>
    </form>
</body>
</html>
