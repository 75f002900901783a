<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="PeerGroupForums.aspx.cs" Inherits="CyleVio.PeerGroupForums" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Peer Group Forums</h1>
    <p>Our peer group forums bring senior leaders together to share experience on the questions their functions face.</p>
</asp:Content>
