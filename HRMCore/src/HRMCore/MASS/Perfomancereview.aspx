<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.Perfomancereview" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboYear" ErrorMessage="Select the year" Text="*" /></td>
    <td>No</td><td><asp:DropDownList ID="cboNo" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboNo" ErrorMessage="Select the number" Text="*" /></td>
    <td>Date</td><td><asp:TextBox ID="txtDate" runat="server" />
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
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
<Columns>
<asp:BoundColumn DataField="AssID" HeaderText="ID" />
<asp:BoundColumn DataField="Year" HeaderText="Year" SortExpression="Year" />
<asp:BoundColumn DataField="No" HeaderText="No" SortExpression="No" />
<asp:BoundColumn DataField="EmployeeID" HeaderText="Emp ID" />
<asp:BoundColumn DataField="LineMgrEmpID" HeaderText="LM ID" />
<asp:BoundColumn DataField="IsComplete" HeaderText="Completed" />
<asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" SortExpression="EmployeeCode" />
<asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
<asp:BoundColumn DataField="DeptName" HeaderText="Department" SortExpression="DeptName" />
<asp:TemplateColumn HeaderText="Line manager"><ItemTemplate><asp:DropDownList ID="cboListUser" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="Mail"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="CompanyName" HeaderText="Company" Visible="false" />
<asp:BoundColumn DataField="SectionName" HeaderText="Section" Visible="false" />
<asp:BoundColumn DataField="Date" HeaderText="Date" Visible="false" />
<asp:TemplateColumn HeaderText="Status"><ItemTemplate><asp:Label ID="lblStatus" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="SkilProfile" Text="Skill profile" />
<asp:BoundColumn DataField="LineMgrName" HeaderText="Line manager name" />
</Columns>
</asp:DataGrid>
<asp:Button ID="cmdBack" runat="server" Text="Back" OnClick="cmdBack_Click" CausesValidation="false" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdMail" runat="server" Text="Send mail" OnClick="cmdMail_Click" />
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Year" />
<ajaxToolkit:CascadingDropDown ID="ccdNo" runat="server" TargetControlID="cboNo" ParentControlID="cboYear" Category="No" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_No" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Dept" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Section" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
