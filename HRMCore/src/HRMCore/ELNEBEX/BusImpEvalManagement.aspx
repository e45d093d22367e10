<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.BusImpEvalManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:TextBox ID="txtUserID" runat="server" Visible="false" /><asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<uc:TableField_top ID="TableField_top2" runat="server" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" /></td><td>From - to date</td><td><asp:TextBox ID="txtFromDate" runat="server" /> - <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td>Course</td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td><td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td><td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td></tr>
<tr><td>Evaluated</td><td><asp:DropDownList ID="cboEvaStatusID" runat="server" /></td><td></td><td></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom2" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnSortCommand="dtgList_SortCommand" OnItemDataBound="dtgList_ItemDataBound">
<Columns>
  <asp:ButtonColumn CommandName="Edit" Text="Evaluate" />
  <asp:BoundColumn DataField="PlanID" HeaderText="Plan" />
  <asp:BoundColumn DataField="ResultID" HeaderText="Result" />
  <asp:BoundColumn DataField="EvalID" HeaderText="Evaluation" />
  <asp:BoundColumn DataField="EmployeeID" HeaderText="Employee" />
  <asp:BoundColumn DataField="CourseName" HeaderText="Course" SortExpression="CourseName" />
  <asp:BoundColumn DataField="EmployeeCode" HeaderText="Code" SortExpression="EmployeeCode" />
  <asp:BoundColumn DataField="FullName" HeaderText="Name" SortExpression="FullName" />
  <asp:BoundColumn DataField="DeptName" HeaderText="Department" SortExpression="DeptName" />
  <asp:BoundColumn DataField="CourseDesc" HeaderText="Description" SortExpression="CourseDesc" />
  <asp:BoundColumn DataField="FromDate" HeaderText="From" SortExpression="FromDate" />
  <asp:BoundColumn DataField="ToDate" HeaderText="To" SortExpression="ToDate" />
  <asp:BoundColumn DataField="Evaluated" HeaderText="Evaluated" SortExpression="Evaluated" />
  <asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="hlRemind" runat="server" Text="Remind"
    NavigateUrl='<%# "javascript:var PopUpWin = ShowDialog(\u0027EvaluationRemindPopup.aspx?Type=2&ResultID=" + Eval("ResultID") + "&EmpID=" + Eval("EmployeeID") + "\u0027)" %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdCourseID" runat="server" TargetControlID="cboCourseID" Category="Course" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Course" />
</asp:Content>
