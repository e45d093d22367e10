<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_NewUser" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label4" runat="server" Text="User" />
<asp:RadioButtonList ID="rdbStyle" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rdbStyle_SelectedIndexChanged">
  <asp:ListItem Value="1" Text="Local" Selected="True" />
  <asp:ListItem Value="2" Text="Domain" />
</asp:RadioButtonList>
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="Company" /></td><td><asp:DropDownList ID="cboCompany" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="cboCompany" ErrorMessage="Choose the company" Text="*" />
  <ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompany" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Department" /></td><td><asp:DropDownList ID="cboDept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboDept_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator7" runat="server" ControlToValidate="cboDept" ErrorMessage="Choose the department" Text="*" />
  <ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDept" ParentControlID="cboCompany" Category="Dept" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Employee" /></td><td><asp:DropDownList ID="cboEmp" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="cboEmp" ErrorMessage="Choose the employee" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="ID" /></td><td><asp:TextBox ID="txtID" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="User name" /></td><td><asp:TextBox ID="txtUserName" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="Enter the user name" Text="*" /></td></tr>
<tr id="trPass" runat="server"><td><asp:Label ID="Label6" runat="server" Text="Password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the password" Text="*" /></td></tr>
<tr id="trPass1" runat="server"><td><asp:Label ID="Label7" runat="server" Text="Confirm password" /></td><td><asp:TextBox ID="txtComfirmPass" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtComfirmPass" ErrorMessage="Confirm the password" Text="*" />
  <asp:CompareValidator ID="ValOrder" runat="server" ControlToValidate="txtComfirmPass" ControlToCompare="txtPassword" ErrorMessage="The passwords differ" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Copy rights of" /></td><td><asp:DropDownList ID="cboCopyPer" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label10" runat="server" Text="Group" /></td><td><asp:DropDownList ID="cboGroupPer" runat="server" /></td></tr>
</table>
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="cmdCancel_Click" />
<asp:Label ID="LblResponse" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="UserID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserName" HeaderText="User name" />
    <asp:BoundColumn DataField="sFullName" HeaderText="Full name" />
  </Columns>
</asp:DataGrid>
</asp:Content>
