<%@ Control Language="C#" Inherits="Include_ucEmpSearch" %>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Employee code" /></td><td><asp:TextBox ID="txtEmployeeCode" runat="server" /></td>
    <td><asp:Label ID="Label2" runat="server" Text="Employee name" /></td><td><asp:TextBox ID="txtEmployeeName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Company" /></td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
    <td><asp:Label ID="Label4" runat="server" Text="Department" /></td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Section" /></td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td>
    <td><asp:Label ID="Label8" runat="server" Text="Area" /></td><td><asp:DropDownList ID="cboArea" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Position" /></td><td><asp:DropDownList ID="cboPositionID" runat="server" /></td>
    <td><asp:Label ID="Label7" runat="server" Text="Status" /></td><td><asp:DropDownList ID="cboEmployeeStatusID" runat="server" /></td></tr>
</table>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="cboArea_CascadingDropDown" runat="server" TargetControlID="cboArea" ParentControlID="cboSectionID" Category="Area" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetAreaForSection" />
<ajaxToolkit:CascadingDropDown ID="ccdPositionID" runat="server" TargetControlID="cboPositionID" Category="Position" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownPosition" />
<ajaxToolkit:CascadingDropDown ID="ccdStatus" runat="server" TargetControlID="cboEmployeeStatusID" Category="Status" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownEmpStatus" />
