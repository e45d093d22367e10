<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.EmployeeTrainingInfomation" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtID" runat="server" Visible="false" />
<table>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeMaster" runat="server" /></td>
    <td>Full name</td><td><asp:TextBox ID="txtLegalName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
    <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td>
    <td>Area</td><td><asp:DropDownList ID="cboAreaID" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" /></td>
    <td>From date / To date</td><td><asp:TextBox ID="txtFromDate" runat="server" /> <asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td>Course</td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td>
    <td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" /></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdAreaID" runat="server" TargetControlID="cboAreaID" ParentControlID="cboSectionID" Category="Area" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdCourse" runat="server" TargetControlID="cboCourseID" Category="Course" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Course" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="hlRecord" runat="server" Text="View"
      NavigateUrl='<%# "TrainingRecord.aspx?PlanID=" + Eval("PlanID") + "&ResultID=" + Eval("ResultID") + "&EmpID=" + Eval("EmployeeID") + "&Back=EmployeeTrainingInfomation.aspx" %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="FromDate" HeaderText="From" />
    <asp:BoundColumn DataField="ToDate" HeaderText="To" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
    <asp:BoundColumn DataField="SectionName" HeaderText="Section" />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" SortExpression="EmployeeCode" />
    <asp:BoundColumn DataField="FullName" HeaderText="Full name" SortExpression="FullName" />
    <asp:BoundColumn DataField="Year" HeaderText="Year" />
    <asp:BoundColumn DataField="CourseName" HeaderText="Course" />
    <asp:BoundColumn DataField="CourseDesc" HeaderText="Description" />
    <asp:BoundColumn DataField="TrainingCost" HeaderText="Cost" />
    <asp:BoundColumn DataField="Duration" HeaderText="Duration" />
    <asp:BoundColumn DataField="Result" HeaderText="Result" />
  </Columns>
</asp:DataGrid>
</asp:Content>
