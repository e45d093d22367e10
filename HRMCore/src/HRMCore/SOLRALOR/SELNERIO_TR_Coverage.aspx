<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.Coverage" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" /></td>
  <td>Year</td><td><asp:TextBox ID="txtYear" runat="server" />
  <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtYear" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
  <td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboCompanyID" Text="*" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td>
  <td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td></tr>
<tr><td>Job title</td><td><asp:DropDownList ID="cboJobTitleID" runat="server" /></td>
  <td>Job level</td><td><asp:DropDownList ID="cboJobLevelID" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitle" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdJobLevel" runat="server" TargetControlID="cboJobLevelID" Category="JobLevel" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobLevel" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="Status" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownEmpStatus" />
</asp:Content>
