<%@ Page Title="Payment" Language="C#" MasterPageFile="~/CyleVioMaster.Master" AutoEventWireup="true" CodeBehind="Payment.aspx.cs" Inherits="CyleVio.Payment" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function PageCheckPayNowMaster() {
            var need = ['txtPaymentName', 'txtPaymentEmail', 'txtPaymentPhone'];
            for (var i = 0; i < need.length; i++) {
                var box = document.querySelector('[id$=' + need[i] + ']');
                if (box && box.value.trim() == '') { alert('Please fill in your name, e-mail and phone'); return false; }
            }
            return true;
        }
    </script>
    <h1>Payment</h1>
    <asp:Panel ID="PanelPayment" runat="server">
        <asp:UpdatePanel ID="UpdatePanelPayment" runat="server">
            <ContentTemplate>
                <p>Report: <asp:Literal ID="ltrReportName" runat="server" /></p>
                <p>
                    <asp:RadioButton ID="rdoBtnNonMemeber" runat="server" GroupName="MemberOrNot" Text="Non-member price" Checked="true" AutoPostBack="true" OnCheckedChanged="rdoBtnNonMemeber_CheckedChanged" />
                    <asp:RadioButton ID="rdoBtnMemeber" runat="server" GroupName="MemberOrNot" Text="Member price" AutoPostBack="true" OnCheckedChanged="rdoBtnMemeber_CheckedChanged" />
                    Total: <asp:Literal ID="ltrTotalPrice" runat="server" />
                </p>
                <p>Name <asp:TextBox ID="txtPaymentName" runat="server" /></p>
                <p>Company <asp:TextBox ID="txtPaymentCompanyName" runat="server" /></p>
                <p>E-mail <asp:TextBox ID="txtPaymentEmail" runat="server" /><asp:TextBox ID="txtMainEmail1" runat="server" Visible="false" /></p>
                <p>Phone <asp:TextBox ID="txtPaymentPhone" runat="server" /></p>
                <p>Address <textarea id="textarea1" runat="server"></textarea></p>
                <p>State <asp:DropDownList ID="DDStateName" runat="server">
                    <asp:ListItem Text="Select State" Value="" />
                    <asp:ListItem Text="Delhi" Value="Delhi" />
                    <asp:ListItem Text="Karnataka" Value="Karnataka" />
                    <asp:ListItem Text="Maharashtra" Value="Maharashtra" />
                    <asp:ListItem Text="Tamil Nadu" Value="Tamil Nadu" />
                    <asp:ListItem Text="Other" Value="Other" />
                </asp:DropDownList></p>
                <p>GST number <asp:TextBox ID="txtGSTNumber" runat="server" /></p>
                <table>
                    <tr><td>MRP</td><td><asp:Literal ID="ltrMRP" runat="server" /></td></tr>
                    <tr><td>GST 18%</td><td><asp:Literal ID="ltrGSTCharges" runat="server" /></td></tr>
                    <tr><td>Total payable</td><td><asp:Literal ID="ltrTotalPayable" runat="server" /></td></tr>
                </table>
                <asp:HiddenField ID="hdnMemberNonMemeber" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="btnPayNow" runat="server" Text="Pay now" OnClick="btnPayNow_Click" />
    </asp:Panel>
</asp:Content>
