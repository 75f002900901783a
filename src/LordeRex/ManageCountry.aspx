<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageCountry.aspx.cs" Inherits="CyleVio.LordeRex.ManageCountry" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Countries</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Countries</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add Country" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="GvCountry" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvCountry_PageIndexChanging" OnRowCommand="GvCountry_RowCommand"
            OnRowDeleting="GvCountry_RowDeleting" OnSorting="GvCountry_Sorting">
            <Columns>
                <asp:BoundField DataField="CountryName" HeaderText="Country" SortExpression="CountryName" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "InActive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnGvEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("CountryID") %>' />
                        <asp:Button ID="btnGvDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("CountryID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFOrder" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
