<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PaymentGateway.aspx.cs" Inherits="CyleVio.PaymentGateway" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head>
    <title>Redirecting to the payment gateway</title>
</head>
<body>
    <p>Please wait while we take you to the payment gateway.</p>
    <asp:Literal ID="ltrForm" runat="server" />
</body>
</html>
