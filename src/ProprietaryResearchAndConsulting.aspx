<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ProprietaryResearchAndConsulting.aspx.cs" Inherits="CyleVio.ProprietaryResearchAndConsulting" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Proprietary Research &amp; Consulting</h1>
    <p>We carry out research and consulting assignments to our clients' own brief.</p>
</asp:Content>
