<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Security.aspx.cs" Inherits="CyleVio.Security" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Security</h1>
    <p>We keep the data you give us on secured systems and share it with no one without your consent.</p>
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
