<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.TrainingRequestManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function OpenWindowTrainingRequestFlow(id, year) { OpenWindow('TrainingRequestHistory.aspx?RequestID=' + id + '&Year=' + year); return false; }
</script>
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<table>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
    <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
    <td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" /></td>
    <td>Course</td><td><asp:TextBox ID="txtCourseName" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboStatus_SelectedIndexChanged" /></td>
    <td>Role</td><td><asp:DropDownList ID="cboRole" runat="server" /></td></tr>
</table>
<asp:TextBox ID="TextBox1" runat="server" Visible="false" /><asp:TextBox ID="TextBox2" runat="server" Visible="false" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnNew" runat="server" Text="New" OnClick="btnNew_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="btnCreateLike" runat="server" Text="Create like" OnClick="btnCreateLike_Click" />
<asp:Button ID="Button1" runat="server" Visible="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<div>
<asp:RadioButton ID="optUnAnswered" runat="server" GroupName="Stage" Text="My requests unanswered" AutoPostBack="true" />
<asp:RadioButton ID="optAnswered" runat="server" GroupName="Stage" Text="My requests answered" AutoPostBack="true" />
<asp:RadioButton ID="optUnReplied" runat="server" GroupName="Stage" Text="To review: unreplied" AutoPostBack="true" />
<asp:RadioButton ID="optReplied" runat="server" GroupName="Stage" Text="To review: replied" AutoPostBack="true" />
</div>
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
  <Columns>
    <asp:BoundColumn DataField="RequestID" HeaderText="No." SortExpression="RequestID" />
    <asp:BoundColumn DataField="Year" HeaderText="Year" SortExpression="Year" />
    <asp:BoundColumn DataField="ReviewerID" HeaderText="Reviewer ID" />
    <asp:BoundColumn DataField="DelegateID" HeaderText="Delegate ID" />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" SortExpression="EmployeeCode" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
    <asp:BoundColumn DataField="CourseName" HeaderText="Course" SortExpression="CourseName" />
    <asp:BoundColumn DataField="NextReviewer" HeaderText="Next reviewer" />
    <asp:TemplateColumn HeaderText="Status">
      <ItemTemplate>
        <asp:Label ID="lblStatus" runat="server" Text='<%# Eval("StatusName") %>' />
        <asp:DropDownList ID="cboStatus" runat="server"><asp:ListItem Value="1" Text="Approve" /><asp:ListItem Value="2" Text="Reject" /></asp:DropDownList>
      </ItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Comment">
      <ItemTemplate>
        <asp:Label ID="lblComment" runat="server" Text='<%# Eval("Comment") %>' />
        <asp:TextBox ID="txtComment" runat="server" />
      </ItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="btnReviewHistory" runat="server" Text="History" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="hlRemind" runat="server" Text="Remind"
      NavigateUrl='<%# "javascript:var PopUpWin = ShowDialog(\u0027RequestRemindPopup.aspx?RequestID=" + Eval("RequestID") + "\u0027)" %>' /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Literal ID="ltlAlert" runat="server" />
</asp:Content>
