<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_UserPermission" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:TextBox ID="txtUserID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<table>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" /></td>
  <td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
  <td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>Job title</td><td><asp:DropDownList ID="cboJobTitleID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdJobTitle" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" /></td>
  <td>Job level</td><td><asp:DropDownList ID="cboJobLevelID" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdJobLevel" runat="server" TargetControlID="cboJobLevelID" Category="JobLevel" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobLevel" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="Status" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownEmpStatus" /></td>
  <td>Group</td><td><asp:DropDownList ID="cboGroupName" runat="server" />
  <ajaxToolkit:CascadingDropDown ID="ccdGroupName" runat="server" TargetControlID="cboGroupName" Category="Group" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_GroupNameTrue" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dgUser" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" OnItemCommand="dgUser_ItemCommand"
    OnPageIndexChanged="dgUser_PageIndexChanged" OnItemDataBound="dgUser_ItemDataBound" OnSortCommand="dgUser_SortCommand" OnEditCommand="dgUser_EditCommand">
  <Columns>
    <asp:BoundColumn DataField="UserID" HeaderText="User ID" />
    <asp:ButtonColumn CommandName="Select" Text="Select" />
    <asp:BoundColumn />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" SortExpression="EmployeeCode" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
    <asp:BoundColumn DataField="UserName" HeaderText="User name" SortExpression="UserName" />
    <asp:ButtonColumn CommandName="Edit" Text="Edit" />
  </Columns>
</asp:DataGrid>
<asp:DropDownList ID="cboModuleID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboModuleID_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="CascadingDropDown1" runat="server" TargetControlID="cboModuleID" Category="ModuleID" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownModule" />
<asp:DataGrid ID="dgFunction" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Set"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="FunctionNameE" HeaderText="Function" />
    <asp:BoundColumn DataField="MenuID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserID" HeaderText="User" />
    <asp:BoundColumn DataField="yPermission" HeaderText="Permission" />
    <asp:BoundColumn DataField="NavigateUrl" HeaderText="URL" />
    <asp:BoundColumn DataField="FormID" HeaderText="Form" />
    <asp:TemplateColumn HeaderText="Run"><ItemTemplate><asp:CheckBox ID="CBread" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Save"><ItemTemplate><asp:CheckBox ID="CBSave" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Approve"><ItemTemplate><asp:CheckBox ID="CbApprove" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="CBDel" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
<asp:Literal ID="ltlAlert" runat="server" />
</asp:Content>
