<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.Budgetcontrol" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="ReqTitle" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
  <asp:RequiredFieldValidator ID="reqCompany" runat="server" ControlToValidate="cboCompanyID" Text="*" /></td></tr>
<tr><td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:DropDownList ID="cboYear" runat="server" />
  <asp:RequiredFieldValidator ID="reqYear" runat="server" ControlToValidate="cboYear" Text="*" /></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompany" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdYear" runat="server" TargetControlID="cboYear" Category="Year" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_PlanYear" />
<ajaxToolkit:CascadingDropDown ID="ccdDept" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
<asp:DataGrid ID="dgrList" runat="server" />
</asp:Content>
