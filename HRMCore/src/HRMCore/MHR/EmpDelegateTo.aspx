<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.MHR.EmpDelegateTo" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="txtEmployeeID" runat="server" style="display:none" />
<asp:TextBox ID="txtDelegateID" runat="server" style="display:none" />
<asp:Label ID="Label1" runat="server" Text="Employee" />
<table>
<tr><td>Code</td><td><asp:Label ID="lblEmployeeCode" runat="server" /></td><td>Full name</td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td><td>Department</td><td><asp:Label ID="lblDeptName" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:Label ID="lblSectionName" runat="server" /></td><td>Areas</td><td><asp:Label ID="lblAreaName" runat="server" /></td></tr>
<tr><td>Job title</td><td><asp:Label ID="lblJobTitleName" runat="server" /></td><td>Job level</td><td><asp:Label ID="lblJobLevelName" runat="server" /></td></tr>
<tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
<tr><td>Telephone</td><td><asp:Label ID="lblTelephone" runat="server" /></td><td>Status</td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
</table>
<asp:Label ID="Label2" runat="server" Text="Delegate to" />
<table>
<tr><td>Employee</td><td><asp:DropDownList ID="cboEmpDelegateID" runat="server" /></td></tr>
<tr><td>From date</td><td><asp:TextBox ID="txtFromDate" runat="server" /></td></tr>
<tr><td>To date</td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="cmdClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
<asp:DataGrid ID="grdDelegateTo" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="DelegateID" HeaderText="ID" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="Select" Text="Edit" />
    <asp:BoundColumn DataField="EmpDelegateName" HeaderText="Delegate to" />
    <asp:BoundColumn DataField="EmpDelegateCode" HeaderText="Code" />
    <asp:BoundColumn DataField="FromDate" HeaderText="From date" />
    <asp:BoundColumn DataField="ToDate" HeaderText="To date" />
  </Columns>
</asp:DataGrid>
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
