<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="HRMCore.MSYS.ListAccount" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Button ID="cmdSearch2" runat="server" Text="Search" OnClick="cmdSearch2_Click" />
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
</tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnResetPass" runat="server" Text="Reset pass" OnClick="btnResetPass_Click" />
<asp:Button ID="btnUserLocal" runat="server" Text="Local account" />
<asp:Button ID="btnDomain" runat="server" Text="Domain accounts" OnClick="btnDomain_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" OnItemCommand="dtgList_ItemCommand"
    OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
  <Columns>
    <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
    <asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" SortExpression="EmployeeCode" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
    <asp:TemplateColumn HeaderText="User name"><ItemTemplate><asp:TextBox ID="txtUsername" runat="server" Text='<%# Eval("UserName") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Password"><ItemTemplate><asp:TextBox ID="txtPassword" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:ButtonColumn CommandName="Save" Text="Save" />
  </Columns>
</asp:DataGrid>
<asp:DataGrid ID="grdUser" runat="server" />
<asp:Literal ID="ltlAlert" runat="server" />
</asp:Content>
