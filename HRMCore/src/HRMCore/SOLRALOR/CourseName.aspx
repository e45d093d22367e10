<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.CourseName" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td>From date</td><td><asp:TextBox ID="txtFromDate" runat="server" />
  <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender5" runat="server" TargetControlID="txtFromDate" />
  <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator5" runat="server" ControlToValidate="txtFromDate" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtFromDate" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtFromDate" Text="*" />
  <asp:CustomValidator ID="CVdComInDate" runat="server" ControlToValidate="txtFromDate" /></td></tr>
<tr><td>To date</td><td><asp:TextBox ID="txtToDate" runat="server" />
  <ajaxToolkit:MaskedEditExtender ID="MaskedEditExtender1" runat="server" TargetControlID="txtToDate" />
  <ajaxToolkit:MaskedEditValidator ID="MaskedEditValidator1" runat="server" ControlToValidate="txtToDate" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtToDate" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="txtToDate" Text="*" />
  <asp:CustomValidator ID="Customvalidator1" runat="server" ControlToValidate="txtToDate" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="cboCompanyID" Text="*" /></td></tr>
<tr><td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" /></td></tr>
<tr><td>Course</td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand">
  <Columns>
    <asp:BoundColumn DataField="FromDate" HeaderText="From" />
    <asp:BoundColumn DataField="ToDate" HeaderText="To" />
    <asp:BoundColumn DataField="PlanID" HeaderText="Plan" />
    <asp:BoundColumn DataField="CourseName" HeaderText="Course" SortExpression="CourseName" />
    <asp:BoundColumn DataField="ResultID" HeaderText="Result" />
    <asp:BoundColumn DataField="ProviderName" HeaderText="Provider" SortExpression="ProviderName" />
    <asp:BoundColumn DataField="Title" HeaderText="Title" />
    <asp:BoundColumn DataField="NoOfPart" HeaderText="Participants" />
    <asp:TemplateColumn HeaderText="Export"><ItemTemplate><asp:LinkButton ID="lnkExport" runat="server" Text="Export" CommandName="Export" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdCourseID" runat="server" TargetControlID="cboCourseID" ParentControlID="cboCompanyID" Category="Course" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetCourseForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_PlanYear" />
</asp:Content>
