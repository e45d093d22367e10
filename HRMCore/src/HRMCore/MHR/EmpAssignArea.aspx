<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.MHR.EmpAssignArea" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="txtEmployeeID" runat="server" style="display:none" />
<asp:Label ID="Label1" runat="server" Text="Work areas of the employee" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table style="<%= strStyle %>">
<tr><td>Code</td><td><asp:Label ID="lblEmployeeCode" runat="server" /></td><td>Full name</td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td><td>Department</td><td><asp:Label ID="lblDeptName" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:Label ID="lblSectionName" runat="server" /></td><td>Areas</td><td><asp:Label ID="lblAreaName" runat="server" /></td></tr>
<tr><td>Job title</td><td><asp:Label ID="lblJobTitleName" runat="server" /></td><td>Job level</td><td><asp:Label ID="lblJobLevelName" runat="server" /></td></tr>
<tr><td>Date of birth</td><td><asp:Label ID="lblDateOfBirth" runat="server" /></td><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /></td></tr>
<tr><td>Telephone</td><td><asp:Label ID="lblTelephone" runat="server" /></td><td>Status</td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
</table>
<table style="<%= strStyleTR %>">
<tr><td>Code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtEmployeeCode" Text="*" /></td>
    <td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFullName" Text="*" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboCompanyID" Text="*" /></td>
    <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="cboDeptID" Text="*" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboSectionID_SelectedIndexChanged" />
    <asp:TextBox ID="txtSectionID" runat="server" style="display:none" /></td>
    <td>Job title</td><td><asp:DropDownList ID="cboJobTitleID" runat="server" /></td></tr>
<tr><td>Job level</td><td><asp:DropDownList ID="cboJobLevelID" runat="server" /></td>
    <td>Areas</td><td><asp:TextBox ID="txtArea" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Date of birth</td><td><asp:TextBox ID="txtDateOfBirth" runat="server" />
    <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtDateOfBirth" />
    <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtDateOfBirth" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtDateOfBirth" /></td>
    <td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td>Telephone</td><td><asp:TextBox ID="txtTelephone" runat="server" /></td><td></td><td></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="cboStatus" Text="*" /></td>
    <td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
</table>
<asp:Label ID="Label2" runat="server" Text="Work areas" />
<asp:DataGrid ID="dtgEmpArea" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="AreaID" HeaderText="ID" />
    <asp:BoundColumn DataField="Selected" HeaderText="Assigned" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="AreaName" HeaderText="Area" />
  </Columns>
</asp:DataGrid>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="Label3" runat="server" Text="Certificates" />
<asp:DataGrid ID="dtgCertHistory" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd3" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="cmdClose" runat="server" Text="Close" OnClick="cmdBack_Click" CausesValidation="false" />
<asp:Literal ID="ltlAlert" runat="server" />
</asp:Content>
