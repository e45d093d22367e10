<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.TrainingInfo" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td>From date</td><td><asp:TextBox ID="txtFromDate" runat="server" />
  <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtFromDate" />
  <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtFromDate" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtFromDate" />
  <asp:CustomValidator ID="Customvalidator1" runat="server" ControlToValidate="txtFromDate" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtFromDate" Text="*" /></td>
  <td>To date</td><td><asp:TextBox ID="txtToDate" runat="server" />
  <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender1" runat="server" TargetControlID="txtToDate" />
  <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator1" runat="server" ControlToValidate="txtToDate" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtToDate" />
  <asp:CustomValidator ID="Customvalidator2" runat="server" ControlToValidate="txtToDate" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtToDate" Text="*" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
  <td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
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
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
  <Columns>
    <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
    <asp:BoundColumn DataField="FromDate" HeaderText="From" />
    <asp:BoundColumn DataField="ToDate" HeaderText="To" />
    <asp:BoundColumn DataField="JoinDate" HeaderText="Joined" />
    <asp:BoundColumn DataField="Courses" HeaderText="Courses" />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" SortExpression="EmployeeCode" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" SortExpression="DeptName" />
    <asp:BoundColumn DataField="SectionName" HeaderText="Section" />
    <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" />
    <asp:TemplateColumn HeaderText="Export"><ItemTemplate><asp:LinkButton ID="lnkSkillProfile" runat="server" Text="Export" CommandName="SkilProfile" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitle" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdJobLevel" runat="server" TargetControlID="cboJobLevelID" Category="JobLevel" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobLevel" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="Status" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownEmpStatus" />
</asp:Content>
