<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageCutomer.aspx.cs" Inherits="CyleVio.LordeRex.ManageCutomer" %>
<%@ Register Src="~/LordeRex/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/LordeRex/HeaderRight.ascx" TagPrefix="uc" TagName="HeaderRight" %>
<%@ Register Src="~/LordeRex/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Customers</title>
    <script type="text/javascript">
        // The grid is filled from the page methods: 10 customers a page.
        var pageIndex = 1;
        function callPage(method, data, done) {
            var x = new XMLHttpRequest();
            x.open('POST', '/LordeRex/ManageCutomer.aspx/' + method, true);
            x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            x.onload = function () { done(x.status == 200 ? JSON.parse(x.responseText).d : 'Error ' + x.status); };
            x.send(JSON.stringify(data));
        }
        function valueOf(node, name) {
            var e = node.getElementsByTagName(name)[0];
            return e ? e.textContent : '';
        }
        function loadCustomers(page) {
            pageIndex = page;
            var data = { SearchKeyword: document.getElementById('txtSerachData').value, CustomerType: document.getElementById('DDOtherFilter').value, PageIndex: page };
            callPage('GetAllDataCustomerDataByAjax', data, function (d) {
                var body = document.getElementById('GvCustomerData').tBodies[0], pager = document.getElementById('pager');
                while (body.rows.length > 1) body.deleteRow(1);
                pager.innerHTML = '';
                if (d.charAt(0) != '<') { document.getElementById('lblTotalNoOFRow').textContent = d; return; }
                var xml = new DOMParser().parseFromString(d, 'text/xml'), rows = xml.getElementsByTagName('Table');
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i], id = valueOf(r, 'CustomerID'), active = valueOf(r, 'ActiveStatus') == '1', tr = body.insertRow(-1);
                    var cells = [valueOf(r, 'sno'), valueOf(r, 'CustomerRegisterBy'), valueOf(r, 'CustomerName'), valueOf(r, 'CustomerEmailID'),
                        valueOf(r, 'CustomerMobileNo'), valueOf(r, 'RegistrationDate').substring(0, 10), active ? 'Active' : 'Inactive'];
                    for (var c = 0; c < cells.length; c++) tr.insertCell(-1).textContent = cells[c];
                    tr.insertCell(-1).innerHTML = '<a href="/LordeRex/addupd-customer?CustomerID=' + id + '">Edit</a>';
                    tr.insertCell(-1).innerHTML = '<a href="#" onclick="setStatus(' + id + ',' + (active ? 0 : 1) + ');return false;">' + (active ? 'Deactivate' : 'Activate') +
                        '</a> <a href="#" onclick="deleteCustomer(' + id + ');return false;">Delete</a>';
                }
                var total = +valueOf(xml, 'Total');
                document.getElementById('lblTotalNoOFRow').textContent = 'Total no of customers: ' + total;
                for (var p = 1; p <= Math.ceil(total / 10); p++)
                    pager.innerHTML += p == page ? ' ' + p : ' <a href="#" onclick="loadCustomers(' + p + ');return false;">' + p + '</a>';
            });
        }
        function showAndReload(d) {
            document.getElementById('lblMsg').textContent = d;
            loadCustomers(pageIndex);
        }
        function setStatus(id, status) {
            callPage('UpdateDataStatusByAjaxType', { WhereIDData: '' + id, WhereActiveStatus: '' + status }, showAndReload);
        }
        function deleteCustomer(id) {
            if (confirm('Delete this customer?')) callPage('DeleteDataByAjaxType', { WhereIDData: '' + id }, showAndReload);
        }
        window.onload = function () { loadCustomers(1); };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <uc:Header ID="Header1" runat="server" />
        <uc:HeaderRight ID="HeaderRight1" runat="server" />
        <h1>Customers</h1>
        <p><asp:Label ID="lblMsg" runat="server" /> <asp:Label ID="lblError" runat="server" /></p>
        <p>
            <asp:DropDownList ID="DDOtherFilter" runat="server" DataSourceID="odsUserType" DataTextField="UserTypeName" DataValueField="UserTypeName"
                AppendDataBoundItems="true" onchange="loadCustomers(1)">
                <asp:ListItem Value="">All user types</asp:ListItem>
            </asp:DropDownList>
            <asp:ObjectDataSource ID="odsUserType" runat="server" TypeName="Component.UserType" SelectMethod="SelectAllUserTypeForAdmin" />
            <asp:TextBox ID="txtSerachData" runat="server" onkeyup="loadCustomers(1)" onkeydown="return event.keyCode != 13" />
            <asp:Button ID="btnDownload" runat="server" Text="Download" OnClick="btnDownload_Click" />
        </p>
        <asp:GridView ID="GvCustomerData" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanging="GvCustomerData_PageIndexChanging" OnSorting="GvCustomerData_Sorting">
            <Columns>
                <asp:BoundField DataField="sno" HeaderText="S.No." />
                <asp:BoundField DataField="CustomerRegisterBy" HeaderText="User Type" />
                <asp:BoundField DataField="CustomerName" HeaderText="Name" />
                <asp:BoundField DataField="CustomerEmailID" HeaderText="E-mail" />
                <asp:BoundField DataField="CustomerMobileNo" HeaderText="Mobile" />
                <asp:BoundField DataField="RegistrationDate" HeaderText="Registered" />
                <asp:BoundField DataField="ActiveStatus" HeaderText="Status" />
                <asp:BoundField DataField="Edit" HeaderText="Edit" />
                <asp:BoundField DataField="Action" HeaderText="Action" />
            </Columns>
        </asp:GridView>
        <p><asp:Label ID="lblTotalNoOFRow" runat="server" /> <span id="pager"></span></p>
        <asp:HiddenField ID="hdnAdd" runat="server" />
        <asp:HiddenField ID="hdnModification" runat="server" />
        <asp:HiddenField ID="hdnDelete" runat="server" />
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
