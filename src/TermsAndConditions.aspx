<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="TermsAndConditions.aspx.cs" Inherits="CyleVio.TermsAndConditions" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Terms &amp; Conditions</h1>
    <p>By using this site you agree to these terms. Reports and papers are for the buyer's own use.</p>
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
