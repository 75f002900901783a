<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageStorelocator.aspx.cs" Inherits="CyleVio.LordeRex.ManageStorelocator" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Store Locators</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Store Locators</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:Button ID="btnAdd" runat="server" Text="Add Store" OnClick="btnAdd_Click" />
            <asp:Button ID="btnUpdateOrder" runat="server" Text="Update Display Order" OnClick="btnUpdateOrder_Click" />
        </p>
        <asp:GridView ID="GvStorelocator" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvStorelocator_PageIndexChanging" OnRowCommand="GvStorelocator_RowCommand"
            OnRowDeleting="GvStorelocator_RowDeleting" OnSorting="GvStorelocator_Sorting">
            <Columns>
                <asp:BoundField DataField="StoreLocatorTitle" HeaderText="Store" SortExpression="StoreLocatorTitle" />
                <asp:BoundField DataField="StorelocatorPhone" HeaderText="Phone" SortExpression="StorelocatorPhone" />
                <asp:BoundField DataField="LocationName" HeaderText="Location" SortExpression="LocationName" />
                <asp:BoundField DataField="CityName" HeaderText="City" SortExpression="CityName" />
                <asp:BoundField DataField="StateName" HeaderText="State" SortExpression="StateName" />
                <asp:TemplateField HeaderText="Display Order" SortExpression="DisplayOrder">
                    <ItemTemplate>
                        <asp:HiddenField ID="HiddenField1" runat="server" Value='<%# Eval("StoreLocatorID") %>' />
                        <asp:TextBox ID="txtDisplayOrder" runat="server" Text='<%# Eval("DisplayOrder") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status" SortExpression="ActiveStatus">
                    <ItemTemplate><%# Eval("ActiveStatus").ToString() == "1" ? "Active" : "InActive" %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnGvEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("StoreLocatorID") %>' />
                        <asp:Button ID="btnGvDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("StoreLocatorID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFRow" runat="server" /></p>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
