<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageCity.aspx.cs" Inherits="CyleVio.LordeRex.ManageCity" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Cities</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Cities</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            Country <asp:DropDownList ID="DdCountry" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdCountry_SelectedIndexChanged" />
            <asp:TextBox ID="txtSerachData" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnAdd" runat="server" Text="Add City" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="GvCity" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvCity_PageIndexChanging" OnRowCommand="GvCity_RowCommand"
            OnRowDeleting="GvCity_RowDeleting" OnSorting="GvCity_Sorting">
            <Columns>
                <asp:BoundField DataField="CityName" HeaderText="City" SortExpression="CityName" />
                <asp:BoundField DataField="StateName" HeaderText="State" SortExpression="StateName" />
                <asp:BoundField DataField="CountryName" HeaderText="Country" SortExpression="CountryName" />
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "InActive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnGvEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("CityID") %>' />
                        <asp:Button ID="btnGvDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("CityID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFOrder" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
