<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MASS.AssessmentManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Assessment ID</td><td><asp:TextBox ID="txtAssID" runat="server" /></td>
    <td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" /></td>
    <td>No</td><td><asp:DropDownList ID="cboNo" runat="server" /></td></tr>
<tr><td>Date</td><td><asp:TextBox ID="txtDate" runat="server" />
      <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtDate" />
      <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtDate" />
      <ajaxToolkit:CalendarExtender ID="cldDate" runat="server" TargetControlID="txtDate" /></td>
    <td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
    <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboYear" Category="Year" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Year" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboNo" ParentControlID="cboYear" Category="No" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_No" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Company" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" Category="Dept" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Department" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="Status" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_AssStatus" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnReview" runat="server" Text="Review" OnClick="btnReview_Click" />
<asp:Button ID="btnAddNew" runat="server" Text="Add New" OnClick="btnAddNew_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="btnExport" runat="server" Text="Export to Excel" OnClick="btnExport_Click" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
    OnPageIndexChanged="dtgList_PageIndexChanged" OnItemCommand="dtgList_ItemCommand">
<Columns>
<asp:BoundColumn DataField="AssID" HeaderText="ID" />
<asp:BoundColumn DataField="Status" HeaderText="Code" />
<asp:BoundColumn DataField="Year" HeaderText="Year" />
<asp:BoundColumn DataField="No" HeaderText="No" />
<asp:BoundColumn DataField="Date" HeaderText="Date" />
<asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
<asp:BoundColumn DataField="DeptName" HeaderText="Department" />
<asp:TemplateColumn HeaderText="Status"><ItemTemplate><asp:DropDownList ID="cboStatus" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Remark"><ItemTemplate><asp:TextBox ID="txtRemark" runat="server" Text='<%# Eval("Remark") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Complete"><ItemTemplate><asp:Label ID="lblPercent" runat="server" Text='<%# Eval("Percent") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="btnEdit" runat="server" CommandName="lnkEdit" Text="Edit" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</asp:Content>
