<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddUpdPodcast.aspx.cs" Inherits="CyleVio.LordeRex.AddUpdPodcast" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Podcast</title>
    <script type="text/javascript">
        function pagecheck() {
            if (document.getElementById('txtPodcast').value.trim() == '') { alert('Please enter the podcast name'); return false; }
            if (!/^\d+$/.test(document.getElementById('txtDisplayOrder').value)) { alert('Please enter a numeric display order'); return false; }
            return true;
        }
        function pagecheck1() { return pagecheck(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Podcast</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>Podcast name: <asp:TextBox ID="txtPodcast" runat="server" MaxLength="500" /></p>
        <p>Punch line: <asp:TextBox ID="txtPodcastPunchLine" runat="server" MaxLength="500" /></p>
        <p>Image: <input type="file" id="txtCategoryImage" runat="server" accept=".jpg,.jpeg,.gif,.png" />
            <asp:Image ID="CategoryImageThumb" runat="server" Visible="false" Width="100" /></p>
        <p>Audio link: <asp:TextBox ID="txtPodcastAudioLink" runat="server" MaxLength="500" /></p>
        <p>Description: <textarea id="textarea1" runat="server" rows="6" cols="60"></textarea></p>
        <p>Display order: <asp:TextBox ID="txtDisplayOrder" runat="server" /></p>
        <p><asp:CheckBox ID="chkStatus" runat="server" Text="Active" Checked="true" />
            <asp:CheckBox ID="chkDisplayOnHome" runat="server" Text="Display on home" />
            <asp:CheckBox ID="chkDisplayForUserOrPublic" runat="server" Text="Public (unticked: members of the user types below only)" /></p>
        <p>User types:
            <asp:Repeater ID="RptrUserType" runat="server" Visible="false">
                <ItemTemplate>
                    <asp:HiddenField ID="hdnUserTypeID" runat="server" Value='<%# Eval("UserTypeID") %>' />
                    <asp:CheckBox ID="CheckBoxUserType" runat="server" Text='<%# Eval("UserTypeName") %>' />
                </ItemTemplate>
            </asp:Repeater>
            <asp:HiddenField ID="hdnSelectSize" runat="server" /></p>
        <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
