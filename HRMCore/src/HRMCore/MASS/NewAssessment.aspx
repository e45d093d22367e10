<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MASS.NewAssessment" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtAssID" runat="server" style="display:none" />
<asp:TextBox ID="txtStatus" runat="server" style="display:none" />
<table>
<tr><td>Year</td><td><span style="<%= strStyle %>"><asp:TextBox ID="txtYear" runat="server" MaxLength="4" />
      <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtYear" /></span>
    <span style="<%= strStyleLock %>"><asp:Label ID="lblYear" runat="server" /></span>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtYear" ErrorMessage="Enter the year" Text="*" /></td></tr>
<tr><td>No</td><td><span style="<%= strStyle %>"><asp:TextBox ID="txtNo" runat="server" /></span>
    <span style="<%= strStyleLock %>"><asp:Label ID="lblPerfNo" runat="server" /></span>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtNo" ErrorMessage="Enter the number" Text="*" /></td></tr>
<tr><td>Date</td><td><span style="<%= strStyle %>"><asp:TextBox ID="txtDate" runat="server" />
      <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtDate" />
      <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtDate" />
      <ajaxToolkit:CalendarExtender ID="cldDate" runat="server" TargetControlID="txtDate" /></span>
    <span style="<%= strStyleLock %>"><asp:Label ID="lblDate" runat="server" /></span>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtDate" ErrorMessage="Enter the date" Text="*" /></td></tr>
<tr><td>Company</td><td><span style="<%= strStyle %>"><asp:DropDownList ID="cboCompanyID" runat="server" /></span>
    <span style="<%= strStyleLock %>"><asp:Label ID="lblCompanyName" runat="server" /></span>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="cboCompanyID" ErrorMessage="Select the company" Text="*" /></td></tr>
<tr><td>Department</td><td><span style="<%= strStyle %>"><asp:DropDownList ID="cboDeptID" runat="server" /></span>
    <span style="<%= strStyleLock %>"><asp:Label ID="lblDeptName" runat="server" /></span>
    <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="cboDeptID" ErrorMessage="Select the department" Text="*" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Company" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" Category="Dept" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Department" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
<Columns>
<asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="EmployeeID" HeaderText="ID" SortExpression="EmployeeID" />
<asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" SortExpression="EmployeeCode" />
<asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
<asp:BoundColumn DataField="DeptName" HeaderText="Department" SortExpression="DeptName" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" OnClientClick="ShowDialog('../MHR/EmpPopup.aspx?LockCom=true&amp;LockDept=true');" CausesValidation="false" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" CausesValidation="false" />
<asp:TextBox ID="txtEmpListID" runat="server" style="display:none" />
<asp:Button ID="cmdSaveData" runat="server" style="display:none" OnClick="cmdSaveData_Click" CausesValidation="false" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" CausesValidation="false" />
<script type="text/javascript">
// The employee picker hands back the chosen employee IDs (comma-separated); cmdSaveData adds them to the list.
function ReceiveData(ids) {
    document.getElementById('<%= txtEmpListID.ClientID %>').value = ids;
    document.getElementById('<%= cmdSaveData.ClientID %>').click();
}
<asp:Literal ID="ltlAlert" runat="server" />
</script>
</asp:Content>
