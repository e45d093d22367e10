<%@ Page Language="C#" Inherits="Login" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Login</title></head>
<body>
<form id="form1" runat="server">
<uc:TableField_top ID="TableField_top1" runat="server" />
<ul><asp:Label ID="lblError" runat="server" ForeColor="Red" /></ul>
<asp:RadioButton ID="rdDomain" runat="server" GroupName="Account" Text="Domain" Checked="true" />
<asp:RadioButton ID="rdLocal" runat="server" GroupName="Account" Text="Local" /><br />
User name: <asp:TextBox ID="txtUserName" runat="server" /><br />
Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
<asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClientClick="this.form.reset(); return false;" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
</form>
</body>
</html>
