<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="ContactUs.aspx.cs" Inherits="CyleVio.ContactUs" %>
<%@ Register Src="~/RightSideBannerUserControlBottom.ascx" TagPrefix="uc" TagName="RightBannerBottom" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <div id="PnlBannerData" runat="server">
        <asp:Literal ID="ltrBanner1" runat="server" />
        <asp:Literal ID="ltrBanner2" runat="server" />
    </div>
    <h1><asp:Literal ID="ltrTitle" runat="server" /></h1>
    <asp:Literal ID="ltrData" runat="server" />
    <script type="text/javascript">
        function PageCheckNormalEnquiryMaster() {
            var v = function (id) { return document.getElementById(id).value.trim(); };
            if (v('<%= txtNormalEnquiryName.ClientID %>') == '') { alert('Please enter your name'); return false; }
            if (!/^\S+@\S+\.\S+$/.test(v('<%= txtNormalEnquiryEmail.ClientID %>'))) { alert('Please enter a valid e-mail'); return false; }
            var phone = v('<%= txtNormalEnquiryPhone.ClientID %>');
            if (phone == '' || /[A-Za-z]/.test(phone)) { alert('Please enter a valid phone number'); return false; }
            if (v('<%= textarea1.ClientID %>') == '') { alert('Please enter your message'); return false; }
            return true;
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanelNormalinquiry" runat="server"><ContentTemplate>
    <asp:Panel ID="PanelNormalinquiry" runat="server">
        <p><asp:TextBox ID="txtNormalEnquiryName" runat="server" placeholder="Name" /></p>
        <p><asp:TextBox ID="txtNormalEnquiryCompanyName" runat="server" placeholder="Company" /></p>
        <p><asp:TextBox ID="txtNormalEnquiryEmail" runat="server" placeholder="E-mail" /></p>
        <div style="display:none"><asp:TextBox ID="txtMainEmail1" runat="server" /></div>
        <p><asp:TextBox ID="txtNormalEnquiryPhone" runat="server" placeholder="Phone" /></p>
        <p>I am interested in:
            <label><input type="checkbox" id="ChkCXOForumMembership" runat="server" /> CXO Forum Membership</label>
            <label><input type="checkbox" id="ChkCustomizedResearch" runat="server" /> Customized Research</label>
            <label><input type="checkbox" id="ChkBenchmarkingAndCasestudies" runat="server" /> Benchmarking &amp; Case studies</label>
            <label><input type="checkbox" id="ChkSponsorshipsAndAdvertisements" runat="server" /> Sponsorships &amp; Advertisements</label>
            <label><input type="checkbox" id="ChkCareers" runat="server" /> Careers</label>
            <label><input type="checkbox" id="ChkLimitedPreview" runat="server" /> Limited Preview</label>
            <label><input type="checkbox" id="ChkSelectAll" runat="server" /> All</label>
        </p>
        <p><textarea id="textarea1" runat="server" rows="5" cols="60" placeholder="Message"></textarea></p>
        <p><asp:Button ID="btnNormalinquiry" runat="server" Text="Submit" OnClick="btnNormalinquiry_Click" /></p>
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <uc:RightBannerBottom ID="RightBannerBottom1" runat="server" />
</asp:Content>
