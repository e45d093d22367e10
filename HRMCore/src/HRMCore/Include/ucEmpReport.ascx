<%@ Control Language="C#" Inherits="HRMCore.Include.ucEmpReport" %>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Employee code" /></td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
    <td><asp:Label ID="Label2" runat="server" Text="Employee name" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Company" /></td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
    <td><asp:Label ID="Label4" runat="server" Text="Department" /></td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Section" /></td><td><asp:DropDownList ID="cboGroupID" runat="server" /></td>
    <td><asp:Label ID="Label6" runat="server" Text="Position" /></td><td><asp:DropDownList ID="cboPositionID" runat="server" /></td></tr>
</table>
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="CascadingDropDown8" runat="server" TargetControlID="cboGroupID" ParentControlID="cboDeptID" Category="Section" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="CascadingDropDown5" runat="server" TargetControlID="cboPositionID" Category="Position" PromptText="" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownPosition" />
