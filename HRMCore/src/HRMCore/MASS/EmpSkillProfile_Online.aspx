<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MASS.EmpSkillProfile_Online" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<asp:TextBox ID="txtEmp" runat="server" style="display:none" />
<asp:DropDownList ID="cboYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboYear_SelectedIndexChanged" />
<asp:DropDownList ID="cboNo" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboNo_SelectedIndexChanged" />
<asp:Label ID="Label3" runat="server" Text="Employee" /><asp:DropDownList ID="cboEmpList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboEmpList_SelectedIndexChanged" />
<table>
<tr><td>Year</td><td><asp:Label ID="lblYear" runat="server" /></td>
    <td>No</td><td><asp:Label ID="lblNo" runat="server" /></td>
    <td><asp:Label ID="Label2" runat="server" Text="Employee" /></td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompany" runat="server" /></td>
    <td>Department</td><td><asp:Label ID="lblDepartment" runat="server" /></td>
    <td>Section</td><td><asp:Label ID="lblSection" runat="server" /></td></tr>
<tr><td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td>
    <td>Skill</td><td><asp:DropDownList ID="cboSkill" runat="server" /></td>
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
<ajaxToolkit:CascadingDropDown ID="ccdSkill" runat="server" TargetControlID="cboSkill" Category="Skill" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_PerSkill" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" OnItemCommand="dtgList_ItemCommand">
<Columns>
<asp:BoundColumn DataField="AssID" HeaderText="ID" />
<asp:BoundColumn DataField="IsEdit" HeaderText="Open" />
<asp:BoundColumn DataField="EmployeeID" HeaderText="Emp ID" />
<asp:BoundColumn DataField="AreaID" HeaderText="Area ID" />
<asp:BoundColumn DataField="SkillID" HeaderText="Skill ID" />
<asp:BoundColumn DataField="Gap" HeaderText="Gap" />
<asp:BoundColumn DataField="IsComplete" HeaderText="Completed" />
<asp:BoundColumn DataField="SkillA" HeaderText="Skill A" />
<asp:BoundColumn DataField="SkillB" HeaderText="Skill B" />
<asp:BoundColumn DataField="SkillC" HeaderText="Skill C" />
<asp:BoundColumn DataField="SkillName" HeaderText="Skill" />
<asp:BoundColumn DataField="AreaName" HeaderText="Area" />
<asp:TemplateColumn HeaderText="Start"><ItemTemplate><asp:TextBox ID="txtStart" runat="server" Text='<%# Eval("Start") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Current"><ItemTemplate><asp:TextBox ID="txtCurrent" runat="server" Text='<%# Eval("Current") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Checklist"><ItemTemplate><asp:LinkButton ID="lnkCheckList" runat="server" Text="Checklist" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Target"><ItemTemplate><asp:TextBox ID="txtTarget" runat="server" Text='<%# Eval("Target") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:TextBox ID="txtSelectCurrent" runat="server" style="display:none" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
