<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdJobCategory.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdJobCategory" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Job Category</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtJobPositions').value.trim() == '') { alert('Please enter the job position'); return false; }
            if (isNaN(parseInt(document.getElementById('txtJobNoOfOpening').value))) { alert('Please enter the number of openings'); return false; }
            if (isNaN(parseInt(document.getElementById('txtDisplayOrder').value))) { alert('Please enter the display order'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Job Category</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Job position <asp:TextBox ID="txtJobPositions" runat="server" /></p>
        <p>No. of openings <asp:TextBox ID="txtJobNoOfOpening" runat="server" /></p>
        <p>Job location <asp:TextBox ID="txtJObLocation" runat="server" /></p>
        <p>Experience <asp:TextBox ID="txtExperience" runat="server" /></p>
        <p>Description <textarea id="textarea1" runat="server"></textarea></p>
        <p>Display order <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" /></p>
        <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
