<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.PlanManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:TextBox ID="txtUserID" runat="server" Visible="false" /><asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<asp:HiddenField ID="HiddenField1" runat="server" />
<uc:TableField_top ID="TableField_top2" runat="server" />
<table>
<tr><td>From date</td><td><asp:TextBox ID="txtFromDate" runat="server" /></td><td>To date</td><td><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td><td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Course</td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatusID" runat="server" /></td><td>Reason</td><td><asp:DropDownList ID="cboReasonID" runat="server" /></td></tr>
<tr><td>Loss category</td><td><asp:DropDownList ID="cboLossCategory" runat="server" /></td><td></td><td></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<uc:TableField_bottom ID="TableField_bottom2" runat="server" />
<asp:Button ID="btnSnearch" runat="server" Text="Search" OnClick="btSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btReset_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dgUser" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnItemCommand="dgUser_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnSortCommand="dtgList_SortCommand" OnItemDataBound="dtgList_ItemDataBound">
<Columns>
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="PlanID" HeaderText="Plan" SortExpression="PlanID" />
  <asp:BoundColumn DataField="Year" HeaderText="Year" SortExpression="Year" />
  <asp:BoundColumn DataField="CompanyName" HeaderText="Company" SortExpression="CompanyName" />
  <asp:BoundColumn DataField="DeptName" HeaderText="Department" SortExpression="DeptName" />
  <asp:BoundColumn DataField="CourseName" HeaderText="Course" SortExpression="CourseName" />
  <asp:BoundColumn DataField="CourseDesc" HeaderText="Description" SortExpression="CourseDesc" />
  <asp:BoundColumn DataField="FromDate" HeaderText="From" SortExpression="FromDate" />
  <asp:BoundColumn DataField="StatusName" HeaderText="Status" SortExpression="StatusName" />
  <asp:BoundColumn DataField="ReasonName" HeaderText="Reason" SortExpression="ReasonName" />
  <asp:BoundColumn DataField="ResultID" HeaderText="Result" />
  <asp:ButtonColumn CommandName="Edit" Text="Edit" />
  <asp:ButtonColumn CommandName="Record" Text="Record" />
</Columns>
</asp:DataGrid>
<asp:Button ID="btAddNew" runat="server" Text="Add new" OnClick="btAddNew_Click" />
<asp:Button ID="btDelete" runat="server" Text="Delete" OnClick="btDelete_Click" OnClientClick="return confirm('Delete the selected plans?');" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdCourseID" runat="server" TargetControlID="cboCourseID" Category="Course" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Course" />
<ajaxToolkit:CascadingDropDown ID="ccdStatusID" runat="server" TargetControlID="cboStatusID" Category="TrainingStatusID" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_TrainingStatus" />
<ajaxToolkit:CascadingDropDown ID="ccdReasonID" runat="server" TargetControlID="cboReasonID" ParentControlID="cboStatusID" Category="Reason" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_TrainingStatusReason" />
</asp:Content>
