<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="HRMCore.MSYS.ListAccountDomain" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label1" runat="server" Text="Domain accounts" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<table>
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
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitle" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdJobLevel" runat="server" TargetControlID="cboJobLevelID" Category="JobLevel" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobLevel" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="Status" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownEmpStatus" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnGetUser" runat="server" Text="Get users" OnClick="btnGetUser_Click" />
<asp:Button ID="btnCheckUser" runat="server" Text="Check user" OnClick="btnCheckUser_Click" />
<asp:Button ID="cmdUserLocal" runat="server" Text="Local accounts" OnClick="cmdUserLocal_Click" />
<asp:Button ID="btnDomain" runat="server" Text="Domain accounts" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Literal ID="ltlAlert" runat="server" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
<Columns>
  <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" SortExpression="EmployeeID" />
  <asp:BoundColumn DataField="UserName" HeaderText="User name" SortExpression="UserName" />
  <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" SortExpression="EmployeeCode" />
  <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
  <asp:TemplateColumn HeaderText="Link to"><ItemTemplate><asp:DropDownList ID="cboListUser" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:DataGrid ID="grdUser" runat="server" />
</asp:Content>
