<%@ Page Title="Networking | DALTAVO India" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Networking.cs" Inherits="CyleVio.Networking" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Networking</h1>
    <p>Meet peers from across industries at our forums, sessions and conferences, and keep the conversation going between events.</p>
</asp:Content>
