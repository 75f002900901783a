<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ForumSessionDetails.aspx.cs" Inherits="CyleVio.ForumSessionDetails" %>
<%@ Register Src="~/MidUserUserControlOfLogIn.ascx" TagPrefix="uc" TagName="MidContent" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MidContent ID="MidContent1" runat="server" />
    <p><asp:Literal ID="ltrDate" runat="server" /> <asp:Literal ID="ltrTime" runat="server" /></p>
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <p>Speaker: <asp:Literal ID="ltrSpeakerName" runat="server" /></p>
    <div><asp:Literal ID="ltrImage" runat="server" /></div>
    <div><asp:Literal ID="ltrData" runat="server" /></div>
    <p>When: <asp:Literal ID="ltrDate1" runat="server" /> <asp:Literal ID="ltrTime1" runat="server" /></p>
    <p><asp:Literal ID="ltrLocation" runat="server" /></p>
</asp:Content>
