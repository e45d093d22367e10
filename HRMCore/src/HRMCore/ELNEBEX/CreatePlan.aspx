<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.CreatePlan" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function OpenWindowEmp() {
    ShowDialog('PopupEmpByDept.aspx?CompanyID=' + document.getElementById('<%= cboCompanyID.ClientID %>').value
        + '&DeptID=' + document.getElementById('<%= cboDeptID.ClientID %>').value);
    return false;
}
function ReceiveData(ids, codes, names, jobTitles, depts) {
    document.getElementById('<%= txtEmpListID.ClientID %>').value = ids;
    document.getElementById('<%= txtEmpListCode.ClientID %>').value = codes;
    document.getElementById('<%= txtEmpListName.ClientID %>').value = names;
    document.getElementById('<%= txtEmpListJobTitle.ClientID %>').value = jobTitles;
    document.getElementById('<%= txtEmpListDept.ClientID %>').value = depts;
    document.getElementById('<%= btnAddEmpBack.ClientID %>').click();
}
</script>
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtCoursePlanID" runat="server" Visible="false" />
<asp:HiddenField ID="txtPlanID" runat="server" />
<asp:HiddenField ID="txtEmpListID" runat="server" /><asp:HiddenField ID="txtEmpListCode" runat="server" /><asp:HiddenField ID="txtEmpListName" runat="server" />
<asp:HiddenField ID="txtEmpListJobTitle" runat="server" /><asp:HiddenField ID="txtEmpListDept" runat="server" />
<asp:Button ID="btnAddEmpBack" runat="server" style="display:none" OnClick="btnAddEmpBack_Click" />
<table>
<tr><td><asp:Label ID="lblCompany" runat="server" Text="Company" /></td>
    <td><asp:DropDownList ID="cboCompanyID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboCompanyID_SelectedIndexChanged" />
        <asp:DropDownList ID="cboDeptID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboDeptID_SelectedIndexChanged" />
        <asp:CheckBox ID="chkIsAddition" runat="server" Text="Addition" /> <asp:CheckBox ID="chkIsOther" runat="server" Text="Other" /></td></tr>
<tr><td>Course type</td><td><asp:DropDownList ID="cboCourseType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboCourseType_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="lblCourseName" runat="server" Text="Course" /></td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtCourseDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Year" /></td><td><asp:TextBox ID="txtYear" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="From - to date" /></td><td><asp:TextBox ID="txtFromDate" runat="server" /> - <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Duration" /></td><td><asp:TextBox ID="txtDuration" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Method" /></td>
    <td><asp:DropDownList ID="cboMethod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboMethod_SelectedIndexChanged">
          <asp:ListItem Value="" Text="" /><asp:ListItem Value="External" /><asp:ListItem Value="Internal" /><asp:ListItem Value="Other" /></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label12" runat="server" Text="Location" /></td>
    <td><asp:DropDownList ID="cboTrainLocation" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="Local" /><asp:ListItem Value="Overseas" /></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Provider" /></td>
    <td><asp:DropDownList ID="cboProviderID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboProviderID_SelectedIndexChanged" />
        Loss category <asp:DropDownList ID="cboLossCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Trainer" /></td><td><asp:DropDownList ID="cboTrainerID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Evaluation" /></td>
    <td><asp:CheckBox ID="chkLearningEval" runat="server" Text="Learning" /> <asp:CheckBox ID="chkBusImpEval" runat="server" Text="Business impact" /> <asp:CheckBox ID="chkReactionEval" runat="server" Text="Reaction" /></td></tr>
</table>
<asp:Label ID="Label10" runat="server" Text="Budget" />
<table id="Table3" runat="server"><tr><td>
  <asp:DropDownList ID="cboAccountCode" runat="server" />
  <asp:Button ID="btnAddAccountCode" runat="server" Text="Add" OnClick="btnAddAccountCode_Click" />
  <asp:Button ID="btnDelAccountCode" runat="server" Text="Delete" OnClick="btnDelAccountCode_Click" />
</td></tr></table>
<asp:DataGrid ID="dgrBudget" runat="server" AutoGenerateColumns="false">
<Columns>
  <asp:BoundColumn DataField="AccountCodeID" HeaderText="ID" />
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectAccountCode" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="AccountCode" HeaderText="Account code" />
  <asp:BoundColumn DataField="Description" HeaderText="Description" />
  <asp:TemplateColumn HeaderText="Cost"><ItemTemplate><asp:TextBox ID="txtCost" runat="server" Text='<%# Eval("Cost") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:RadioButton ID="optEmp" runat="server" GroupName="Part" Text="Employees" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
<asp:RadioButton ID="optDept" runat="server" GroupName="Part" Text="Departments" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
<asp:Panel ID="pnlEmp" runat="server">
<table id="TableEmp" runat="server"><tr><td>
  <asp:Button ID="btnAddEmp" runat="server" Text="Add employees" />
  <asp:Button ID="btnDeleteEmp" runat="server" Text="Delete" OnClick="btnDeleteEmp_Click" />
</td></tr></table>
<div style="<%= strDivEmp %>">
<asp:DataGrid ID="dgrEmp" runat="server" AutoGenerateColumns="false">
<Columns>
  <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectEmp" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" />
  <asp:BoundColumn DataField="FullName" HeaderText="Name" />
  <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" />
  <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
</Columns>
</asp:DataGrid>
</div>
</asp:Panel>
<asp:Panel ID="pnlDept" runat="server">
<table id="Table2" runat="server"><tr><td>
  <asp:DropDownList ID="cboDeptID2" runat="server" />
  <asp:Button ID="btnAddDept" runat="server" Text="Add" OnClick="btnAddDept_Click" />
  <asp:Button ID="btnDelDept" runat="server" Text="Delete" OnClick="btnDelDept_Click" />
</td></tr></table>
<asp:DataGrid ID="dgrDept" runat="server" AutoGenerateColumns="false">
<Columns>
  <asp:BoundColumn DataField="DeptID" HeaderText="ID" />
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectDept" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
  <asp:TemplateColumn HeaderText="Quantity"><ItemTemplate><asp:TextBox ID="txtQuantity" runat="server" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Label ID="Label11" runat="server" Text="Total" /> <asp:TextBox ID="txtTotal" runat="server" ReadOnly="true" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompany" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
