<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_NewAccountLocal" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<table>
<tr><td><asp:Label ID="Label8" runat="server" Text="ID" /></td><td><asp:TextBox ID="txtID" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="User name" /></td><td><asp:TextBox ID="txtUserName" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" ErrorMessage="Enter the user name" Text="*" /></td></tr>
<tr id="trPass" runat="server"><td><asp:Label ID="Label6" runat="server" Text="Password" /></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" ErrorMessage="Enter the password" Text="*" /></td></tr>
<tr id="trPass1" runat="server"><td><asp:Label ID="Label7" runat="server" Text="Confirm password" /></td><td><asp:TextBox ID="txtComfirmPass" runat="server" TextMode="Password" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtComfirmPass" ErrorMessage="Confirm the password" Text="*" />
  <asp:CompareValidator ID="ValOrder" runat="server" ControlToValidate="txtComfirmPass" ControlToCompare="txtPassword" ErrorMessage="The passwords differ" Text="*" /></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="cmdCancel_Click" />
</asp:Content>
