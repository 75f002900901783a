<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="SomethingWentWrong.aspx.cs" Inherits="CyleVio.SomethingWentWrong" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Something Went Wrong</h1>
    <p><asp:Literal ID="ltrMsg" runat="server" Text="Oops Sorry! Something Went Wrong." /></p>
    <p><a href="/">Back to the home page</a></p>
</asp:Content>
