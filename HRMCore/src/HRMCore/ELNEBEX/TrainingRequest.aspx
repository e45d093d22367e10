<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.TrainingRequest" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function OpenWindowEmp() { ShowDialog('PopupEmpByDept.aspx'); return false; }
// The picked employees come back from the picker ('@'-joined lists) and are added to the team.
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
<asp:TextBox ID="txtRequestID" runat="server" Visible="false" />
<asp:HiddenField ID="txtDeptID" runat="server" />
<asp:HiddenField ID="txtEmpListID" runat="server" />
<asp:HiddenField ID="txtEmpListCode" runat="server" />
<asp:HiddenField ID="txtEmpListName" runat="server" />
<asp:HiddenField ID="txtEmpListJobTitle" runat="server" />
<asp:HiddenField ID="txtEmpListDept" runat="server" />
<table>
<tr><td>Employee code</td><td><asp:Label ID="lblEmployeeMaster" runat="server" /></td><td>Full name</td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td><td>Department</td><td><asp:Label ID="lblDeptName" runat="server" /></td></tr>
<tr><td>Year</td><td colspan="3"><asp:TextBox ID="txtYear" runat="server" /></td></tr>
<tr><td>Course</td><td colspan="3">
  <asp:RadioButton ID="optFromCourse" runat="server" GroupName="Course" Text="Standard course" AutoPostBack="true" OnCheckedChanged="optCourse_CheckedChanged" />
  <asp:RadioButton ID="optOtherCourse" runat="server" GroupName="Course" Text="Other course" AutoPostBack="true" OnCheckedChanged="optCourse_CheckedChanged" />
  <asp:Panel ID="pnlStandardCourse" runat="server">
    Course type <asp:DropDownList ID="cboCourseType" runat="server" AutoPostBack="true" />
    Course <asp:DropDownList ID="cboCourse" runat="server" />
  </asp:Panel>
  <asp:Panel ID="pnlOtherCourse" runat="server">Course name <asp:TextBox ID="txtCourseName" runat="server" /></asp:Panel>
</td></tr>
<tr><td>Reason</td><td colspan="3"><asp:TextBox ID="txtReason" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>Part</td><td colspan="3">
  <asp:RadioButton ID="optIndividual" runat="server" GroupName="Part" Text="Individual" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
  <asp:RadioButton ID="optTeam" runat="server" GroupName="Part" Text="Team" AutoPostBack="true" OnCheckedChanged="optPart_CheckedChanged" />
  <asp:CheckBox ID="chkMailNotify" runat="server" Text="Mail notify" />
</td></tr>
</table>
<asp:Panel ID="pnlEmp" runat="server">
<table id="TableEmp" runat="server"><tr><td>
<div style="overflow:auto; <%= strDivEmp %>">
<asp:DataGrid ID="dgrEmp" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelectEmp" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" />
    <asp:BoundColumn DataField="JobTitleName" HeaderText="Job title" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
  </Columns>
</asp:DataGrid>
</div>
<asp:Button ID="btnAddEmpBack" runat="server" style="display:none" OnClick="btnAddEmpBack_Click" />
<asp:Button ID="btnAddEmp" runat="server" Text="Add employees" />
<asp:Button ID="btnDeleteEmp" runat="server" Text="Remove employees" OnClick="btnDeleteEmp_Click" />
</td></tr></table>
</asp:Panel>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
