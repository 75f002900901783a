<%@ Page Title="Transaction" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="TransactionFailure.aspx.cs" Inherits="CyleVio.TransactionFailure" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1><asp:Literal ID="ltrMsgHeading" runat="server" /></h1>
    <p><asp:Literal ID="ltrMsg" runat="server" /></p>
</asp:Content>
