<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ThankYou.aspx.cs" Inherits="CyleVio.ThankYou" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Thank You</h1>
    <p><asp:Literal ID="ltrMsg" runat="server" /></p>
</asp:Content>
