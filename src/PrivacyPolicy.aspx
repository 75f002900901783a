<%@ Page Title="Privacy Policy" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="PrivacyPolicy.aspx.cs" Inherits="CyleVio.PrivacyPolicy" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Privacy Policy</h1>
    <p>We collect the details you give us when you sign up, subscribe or contact us, and use them only to provide our services to you.</p>
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
