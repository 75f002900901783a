<%@ Page Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="UserSignUpRequest.aspx.cs" Inherits="CyleVio.UserSignUpRequest" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Become a DALTAVO Member</h1>
    <asp:UpdatePanel ID="UpdpnlNewRegistration" runat="server"><ContentTemplate>
    <asp:Panel ID="pnlNewRegistration" runat="server">
        <div id="PnlUserTypeData" runat="server" visible="false">
            <p>Choose your forum:</p>
            <asp:Repeater ID="RtptUserTypeData" runat="server" Visible="false">
                <ItemTemplate>
                    <label><input type="radio" name="UserTypeChoice" value='<%# Eval("UserTypeName") %>' onclick="SetUserType(this.value);" /> <%# Eval("UserTypeName") %></label>
                </ItemTemplate>
            </asp:Repeater>
        </div>
        <asp:HiddenField ID="hdnUserType" runat="server" />
        <asp:HiddenField ID="hdnUserTypeNew" runat="server" />
        <asp:Literal ID="ltrRegistrationErrorMsg" runat="server" />
        <asp:TextBox ID="txtCustomerName" runat="server" placeholder="First name" />
        <asp:TextBox ID="txtCustomerLastName" runat="server" placeholder="Last name" />
        <asp:TextBox ID="txtCustomerDesignation" runat="server" placeholder="Designation" />
        <asp:TextBox ID="txtCustomerCompanyName" runat="server" placeholder="Company" />
        <asp:TextBox ID="txtCustomerMobileNo" runat="server" placeholder="Mobile" />
        <asp:TextBox ID="txtCustomerEmailID" runat="server" placeholder="E-mail" />
        <asp:TextBox ID="txtNewCustomerPassword" runat="server" TextMode="Password" placeholder="Password" />
        <asp:TextBox ID="txtCustomerPassword" runat="server" TextMode="Password" placeholder="Confirm password" />
        <asp:TextBox ID="txtCustomerCity" runat="server" placeholder="City" />
        <p>Preferred mode of communication:
            <input type="radio" id="rdobtCall" runat="server" name="SignUpModeOfCommunication" /> Call
            <input type="radio" id="rdobtEmail" runat="server" name="SignUpModeOfCommunication" /> Email
            <input type="radio" id="rdobtMeeting" runat="server" name="SignUpModeOfCommunication" /> Meeting
        </p>
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <script>
        function SetUserType(name) { document.getElementById('<%= hdnUserType.ClientID %>').value = name; }
        function PageNewUserRegistration() {
            var ids = ['<%= txtCustomerName.ClientID %>', '<%= txtCustomerLastName.ClientID %>', '<%= txtCustomerDesignation.ClientID %>', '<%= txtCustomerCompanyName.ClientID %>',
                '<%= txtCustomerMobileNo.ClientID %>', '<%= txtCustomerEmailID.ClientID %>', '<%= txtNewCustomerPassword.ClientID %>', '<%= txtCustomerPassword.ClientID %>', '<%= txtCustomerCity.ClientID %>'];
            for (var i = 0; i < ids.length; i++)
                if (document.getElementById(ids[i]).value.replace(/^\s+|\s+$/g, '') == '') { alert('Please fill all the fields.'); return false; }
            if (document.getElementById(ids[6]).value != document.getElementById(ids[7]).value) { alert('The passwords do not match.'); return false; }
            return true;
        }
    </script>
</asp:Content>
