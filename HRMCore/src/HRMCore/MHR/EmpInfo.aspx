<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MHR.EmpInfo" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="txtEmployeeID" runat="server" style="display:none" />
<asp:Label ID="Label1" runat="server" Text="Employee information" />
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
    <td><asp:Label ID="Label14" runat="server" Text="Join date" /></td><td><asp:TextBox ID="txtJoinDate" runat="server" /><ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="txtJoinDate" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Sex" /></td><td><asp:RadioButton ID="OptSex" runat="server" GroupName="Sex" Text="Male" /><asp:RadioButton ID="OptFemale" runat="server" GroupName="Sex" Text="Female" /></td>
    <td>Date of birth</td><td><asp:TextBox ID="txtDateOfBirth" runat="server" />
    <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtDateOfBirth" />
    <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtDateOfBirth" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtDateOfBirth" /></td></tr>
<tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td>
    <td><asp:Label ID="Label3" runat="server" Text="ID card" /></td><td><asp:TextBox ID="txtIDCard" runat="server" />
    <asp:RequiredFieldValidator ID="RFVIDCard" runat="server" ControlToValidate="txtIDCard" Text="*" Enabled="false" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtIDCard" ValidationExpression="\d+" Text="Digits only" />
    <asp:CustomValidator ID="CVIDCard" runat="server" ControlToValidate="txtIDCard" /></td></tr>
<tr><td><asp:Label ID="LblIDIssueDate" runat="server" Text="Issue date" /></td><td><asp:TextBox ID="txtIDIssueDate" runat="server" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtIDIssueDate" />
    <asp:CustomValidator ID="CVIDIssueDate" runat="server" ControlToValidate="txtIDIssueDate" />
    <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtIDIssueDate" /></td>
    <td><asp:Label ID="Label17" runat="server" Text="Issue place" /></td><td><asp:DropDownList ID="cboIssuePlaceID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Phone" /></td><td><asp:TextBox ID="txtPhone" runat="server" /></td>
    <td>Telephone</td><td><asp:TextBox ID="txtTelephone" runat="server" /></td></tr>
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
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd3" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<asp:Button ID="cmdBack" runat="server" Text="Back" OnClick="cmdBack_Click" CausesValidation="false" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Literal ID="ltlAlert" runat="server" />
</asp:Content>
