<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.TrainingRecord" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function OpenWindowEmp() {
    ShowDialog('PopupEmpByDept.aspx?CompanyID=' + document.getElementById('<%= txtCompanyID.ClientID %>').value
        + '&DeptID=' + document.getElementById('<%= txtDeptID.ClientID %>').value);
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
function OpenFileUpload() {
    ShowDialog('FileUploadPopup.aspx?ResultID=' + encodeURIComponent('<%= HttpUtility.JavaScriptStringEncode(Request.QueryString["ResultID"] ?? "") %>'));
    return false;
}
function ReceiveReactionFile(file) {
    document.getElementById('<%= txtReactionEval.ClientID %>').value = file;
    document.getElementById('<%= btnReactionUploadBack.ClientID %>').click();
}
</script>
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtCoursePlanID" runat="server" Visible="false" />
<asp:HiddenField ID="txtPlanID" runat="server" /><asp:HiddenField ID="txtResultID" runat="server" />
<asp:HiddenField ID="txtCompanyID" runat="server" /><asp:HiddenField ID="txtDeptID" runat="server" /><asp:HiddenField ID="txtStatusID" runat="server" />
<asp:HiddenField ID="txtEmpListID" runat="server" /><asp:HiddenField ID="txtEmpListCode" runat="server" /><asp:HiddenField ID="txtEmpListName" runat="server" />
<asp:HiddenField ID="txtEmpListJobTitle" runat="server" /><asp:HiddenField ID="txtEmpListDept" runat="server" />
<asp:HiddenField ID="txtReactionEval" runat="server" />
<asp:Button ID="btnAddEmpBack" runat="server" style="display:none" OnClick="btnAddEmpBack_Click" />
<asp:Button ID="btnReactionUploadBack" runat="server" style="display:none" OnClick="btnReactionUploadBack_Click" />
<table>
<tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtDeptName" runat="server" ReadOnly="true" />
    <asp:CheckBox ID="chkIsAddition" runat="server" Text="Addition" Enabled="false" /> <asp:CheckBox ID="chkIsOther" runat="server" Text="Other" Enabled="false" /></td></tr>
<tr><td>Course</td><td><asp:TextBox ID="txtCourseTypeName" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtCourseName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" ReadOnly="true" /></td></tr>
<tr><td>From - to date</td><td><asp:TextBox ID="txtFromDate" runat="server" /> - <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td>Duration</td><td><asp:TextBox ID="txtDuration" runat="server" /></td></tr>
<tr><td>Method</td>
    <td><asp:DropDownList ID="cboMethod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboMethod_SelectedIndexChanged">
          <asp:ListItem Value="" Text="" /><asp:ListItem Value="External" /><asp:ListItem Value="Internal" /><asp:ListItem Value="Other" /></asp:DropDownList></td></tr>
<tr><td><asp:Label ID="Label12" runat="server" Text="Location" /></td>
    <td><asp:DropDownList ID="cboTrainLocation" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem Value="Local" /><asp:ListItem Value="Overseas" /></asp:DropDownList></td></tr>
<tr><td>Provider</td><td><asp:DropDownList ID="cboProviderID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboProviderID_SelectedIndexChanged" />
    Loss category <asp:DropDownList ID="cboLossCategory" runat="server" /></td></tr>
<tr><td>Trainer</td><td><asp:DropDownList ID="cboTrainerID" runat="server" /></td></tr>
</table>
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
  <asp:TemplateColumn HeaderText="Cost"><ItemTemplate><asp:TextBox ID="txtCost" runat="server" Text='<%# Eval("NewCost") %>' /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Actual cost"><ItemTemplate><asp:Label ID="lblActCost" runat="server" Text='<%# Eval("ActualCost", "{0:0,0}") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table>
<tr><td>Certificate</td><td><asp:TextBox ID="txtCertification" runat="server" /></td></tr>
<tr><td>Effective - expired date</td><td><asp:TextBox ID="txtEffectiveDate" runat="server" /> - <asp:TextBox ID="txtExpiredDate" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnlReactionEval" runat="server">
  Reaction evaluation <asp:HyperLink ID="hlReactionEval" runat="server" />
  <asp:Button ID="btnReactionAdd" runat="server" Text="Upload" />
  <asp:Button ID="btnReactionRemove" runat="server" Text="Remove" />
</asp:Panel>
<asp:RadioButton ID="optEmp" runat="server" GroupName="Part" Text="Employees" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
<asp:RadioButton ID="optDept" runat="server" GroupName="Part" Text="Departments" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
<asp:Panel ID="pnlEmp" runat="server">
  Total <asp:TextBox ID="txtTotal" runat="server" ReadOnly="true" /> Cost per head <asp:TextBox ID="txtTrainingCost" runat="server" />
  <asp:Button ID="btnAddEmp" runat="server" Text="Add employees" />
  <asp:Button ID="btnDeleteEmp" runat="server" Text="Delete" OnClick="btnDeleteEmp_Click" />
<div style="<%= strDivEmp %>">
<asp:DataGrid ID="dgrEmp" runat="server" AutoGenerateColumns="false">
<Columns>
  <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectEmp" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" />
  <asp:BoundColumn DataField="FullName" HeaderText="Name" />
  <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" />
  <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
  <asp:TemplateColumn HeaderText="Fail / end of learning contract"><ItemTemplate><asp:CheckBox ID="chkFail" runat="server" />
    <asp:TextBox ID="txtEndLearningContract" runat="server" /><asp:HyperLink ID="hlEndLearningContract" runat="server" Text="..." /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Notes"><ItemTemplate><asp:TextBox ID="txtNotes" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Learning evaluation"><ItemTemplate><asp:HyperLink ID="hlLearning" runat="server" Text="Learning" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Line manager"><ItemTemplate><asp:TextBox ID="txtManagerName" runat="server" ReadOnly="true" /><asp:HiddenField ID="txtManagerID" runat="server" />
    <asp:HyperLink ID="hlManagerEmpPopup" runat="server" Text="..." /> <asp:HyperLink ID="hlManagerEmpDelete" runat="server" Text="x" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Business impact"><ItemTemplate><asp:HyperLink ID="hlBusImp" runat="server" Text="Business impact" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Reaction evaluation"><ItemTemplate><asp:HyperLink ID="hlReaction" runat="server" Text="Reaction" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</div>
</asp:Panel>
<asp:Panel ID="pnlDept" runat="server">
<table id="Table2" runat="server"><tr><td>
  <asp:DropDownList ID="cboDeptID" runat="server" />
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
<asp:Panel ID="pnlStatusCBO" runat="server">
  Status <asp:DropDownList ID="cboStatus" runat="server" /> Reason <asp:DropDownList ID="cboReason" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlStatusTXT" runat="server">
  Saved status <asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtReason" runat="server" ReadOnly="true" />
</asp:Panel>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboStatus" Category="TrainingStatusID" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_TrainingStatus" />
<ajaxToolkit:CascadingDropDown ID="ccdReason" runat="server" TargetControlID="cboReason" ParentControlID="cboStatus" Category="Reason" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_TrainingStatusReason" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
