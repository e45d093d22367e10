<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MASS.EmpSkillProfile" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="txtEmp" runat="server" style="display:none" />
<table>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboYear_SelectedIndexChanged" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboYear" ErrorMessage="Select the year" Text="*" /></td>
    <td>No</td><td><asp:DropDownList ID="cboNo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboNo_SelectedIndexChanged" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboNo" ErrorMessage="Select the number" Text="*" /></td>
    <td><asp:Label ID="Label3" runat="server" Text="Employee" /></td><td><asp:DropDownList ID="cboEmpList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboEmpList_SelectedIndexChanged" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="cboEmpList" ErrorMessage="Select the employee" Text="*" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompany" runat="server" /></td>
    <td>Department</td><td><asp:Label ID="lblDepartment" runat="server" /></td>
    <td>Section</td><td><asp:Label ID="lblSection" runat="server" /></td></tr>
<tr><td>Skill A</td><td><asp:DropDownList ID="cboSkillA" runat="server" /></td>
    <td>Skill B</td><td><asp:DropDownList ID="cboSkillB" runat="server" /></td>
    <td>Skill C</td><td><asp:DropDownList ID="cboSkillC" runat="server" /></td></tr>
<tr><td>Skill</td><td><asp:DropDownList ID="cboSkillD" runat="server" /></td>
    <td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td>
    <td>Gap</td><td><asp:TextBox ID="txtGap" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender4" runat="server" TargetControlID="txtGap" /></td></tr>
<tr><td>Start</td><td><asp:TextBox ID="txtStart" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtStart" /></td>
    <td>Current</td><td><asp:TextBox ID="txtCurrect" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtCurrect" /></td>
    <td>Target</td><td><asp:TextBox ID="txtTarget" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="txtTarget" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Year" />
<ajaxToolkit:CascadingDropDown ID="ccdNo" runat="server" TargetControlID="cboNo" ParentControlID="cboYear" Category="No" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_No" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillA" runat="server" TargetControlID="cboSkillA" Category="SkillA" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillA" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillB" runat="server" TargetControlID="cboSkillB" ParentControlID="cboSkillA" Category="SkillB" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillBByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillC" runat="server" TargetControlID="cboSkillC" ParentControlID="cboSkillB" Category="SkillC" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillCByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillD" runat="server" TargetControlID="cboSkillD" ParentControlID="cboSkillC" Category="SkillD" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillDByID" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
<Columns>
<asp:BoundColumn DataField="AssID" HeaderText="ID" />
<asp:BoundColumn DataField="IsEdit" HeaderText="Open" />
<asp:BoundColumn DataField="EmployeeID" HeaderText="Emp ID" />
<asp:BoundColumn DataField="SkillID" HeaderText="Skill ID" />
<asp:BoundColumn DataField="Gap" HeaderText="Gap" SortExpression="Gap" />
<asp:BoundColumn DataField="IsComplete" HeaderText="Completed" />
<asp:BoundColumn DataField="SkillA" HeaderText="Skill A" SortExpression="SkillA" />
<asp:BoundColumn DataField="SkillB" HeaderText="Skill B" SortExpression="SkillB" />
<asp:BoundColumn DataField="SkillC" HeaderText="Skill C" SortExpression="SkillC" />
<asp:BoundColumn DataField="SkillName" HeaderText="Skill" SortExpression="SkillName" />
<asp:BoundColumn DataField="AreaName" HeaderText="Area" SortExpression="AreaName" />
<asp:TemplateColumn HeaderText="Start"><ItemTemplate><asp:TextBox ID="txtStart" runat="server" Text='<%# Eval("Start") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Current"><ItemTemplate><asp:TextBox ID="txtCurrent" runat="server" Text='<%# Eval("Current") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Checklist"><ItemTemplate><asp:LinkButton ID="lnkCheckList" runat="server" Text="Checklist" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Target"><ItemTemplate><asp:TextBox ID="txtTarget" runat="server" Text='<%# Eval("Target") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="CheckListTitle" HeaderText="Checklist title" />
<asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" />
<asp:BoundColumn DataField="FullName" HeaderText="Full name" />
<asp:BoundColumn DataField="UpdatedBy" HeaderText="Updated by" />
<asp:BoundColumn DataField="UpdatedDate" HeaderText="Updated on" />
</Columns>
</asp:DataGrid>
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdComplete" runat="server" Text="Complete" OnClick="cmdComplete_Click" />
<asp:TextBox ID="txtSelectCurrent" runat="server" style="display:none" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
