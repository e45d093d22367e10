<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.rptEmpSkillprofile" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboYear" Text="*" /></td>
  <td>No</td><td><asp:DropDownList ID="cboNo" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboNo" Text="*" /></td></tr>
<tr><td>Date</td><td><asp:TextBox ID="txtDate" runat="server" />
  <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtDate" />
  <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtDate" />
  <ajaxToolkit:CalendarExtender ID="cldDate" runat="server" TargetControlID="txtDate" /></td></tr>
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
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<asp:DataGrid ID="grdList" runat="server" AutoGenerateColumns="false" AllowPaging="true"
    OnItemCommand="grdList_ItemCommand" OnPageIndexChanged="grdList_PageIndexChanged">
  <Columns>
    <asp:BoundColumn DataField="AssID" HeaderText="ID" />
    <asp:BoundColumn DataField="No" HeaderText="No" />
    <asp:BoundColumn DataField="Date" HeaderText="Date" />
    <asp:BoundColumn DataField="Year" HeaderText="Year" />
    <asp:BoundColumn DataField="EmployeeID" HeaderText="Employee ID" />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
    <asp:BoundColumn DataField="SectionName" HeaderText="Section" />
    <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" />
    <asp:TemplateColumn HeaderText="Skill profile"><ItemTemplate><asp:LinkButton ID="lnkSkillProfile" runat="server" Text="Skill profile" CommandName="SkilProfile" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Year" />
<ajaxToolkit:CascadingDropDown ID="ccdNo" runat="server" TargetControlID="cboNo" ParentControlID="cboYear" Category="No" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_No" />
</asp:Content>
