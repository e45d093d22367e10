<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MSYS.ChangePass" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label4" runat="server" Text="Change password" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td><asp:Label ID="Label2" runat="server" Text="Full name" /></td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblUserName1" runat="server" Text="User name" /></td><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Old password" /></td><td><asp:TextBox ID="txtOldPass" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPass" ErrorMessage="Enter the old password" Text="*" /></td></tr>
<tr id="trPass" runat="server"><td><asp:Label ID="Label6" runat="server" Text="New password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the new password" Text="*" /></td></tr>
<tr id="trPass1" runat="server"><td><asp:Label ID="Label7" runat="server" Text="Confirm password" /></td><td><asp:TextBox ID="txtComfirmPass" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtComfirmPass" ErrorMessage="Confirm the new password" Text="*" />
  <asp:CompareValidator ID="ValOrder" runat="server" ControlToValidate="txtComfirmPass" ControlToCompare="txtPassword" ErrorMessage="The passwords differ" Text="*" /></td></tr>
</table>
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label3" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
</asp:Content>
