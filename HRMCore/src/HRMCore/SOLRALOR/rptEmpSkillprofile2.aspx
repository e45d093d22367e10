<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.rptEmpSkillprofile2" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboYear" Text="*" /></td>
  <td>No</td><td><asp:DropDownList ID="cboNo" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboNo" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Skill A" /></td><td><asp:DropDownList ID="cboSkillA" runat="server" /></td>
  <td>Skill B</td><td><asp:DropDownList ID="cboSkillB" runat="server" /></td></tr>
<tr><td>Skill C</td><td><asp:DropDownList ID="cboSkillC" runat="server" /></td>
  <td>Skill D</td><td><asp:DropDownList ID="cboSkillD" runat="server" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmpID" runat="server" /></td>
  <td>Full name</td><td><asp:TextBox ID="txtEmpName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td>
  <td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td></tr>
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
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Year" />
<ajaxToolkit:CascadingDropDown ID="ccdNo" runat="server" TargetControlID="cboNo" ParentControlID="cboYear" Category="No" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_No" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillA" runat="server" TargetControlID="cboSkillA" Category="SkillA" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillA" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillB" runat="server" TargetControlID="cboSkillB" ParentControlID="cboSkillA" Category="SkillB" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillBByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillC" runat="server" TargetControlID="cboSkillC" ParentControlID="cboSkillB" Category="SkillC" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillCByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillD" runat="server" TargetControlID="cboSkillD" ParentControlID="cboSkillC" Category="SkillD" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillDByID" />
</asp:Content>
