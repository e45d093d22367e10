<%@ Page Language="C#" Inherits="HRMCore.MTools.LicenceKey" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Licence key</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblError" runat="server" ForeColor="Red" /><br />
Main key <asp:TextBox ID="txtMainkey" runat="server" /><br />
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="Server" /></td><td><asp:TextBox ID="txtServerName" runat="server" /></td><td><asp:TextBox ID="txtRServer" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Project" /></td><td><asp:TextBox ID="txtProjectName" runat="server" /></td><td><asp:TextBox ID="txtRProjectName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Date off" /></td><td><asp:TextBox ID="txtDateOff" runat="server" /></td><td><asp:TextBox ID="txtRDateOff" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Licence key" /></td><td><asp:TextBox ID="txtLicencekey" runat="server" /></td><td><asp:TextBox ID="txtRLicenceKey" runat="server" /></td></tr>
</table>
<asp:Button ID="btnMahoa" runat="server" Text="Encrypt" OnClick="btnMahoa_Click" />
<asp:Button ID="btnGiaima" runat="server" Text="Decrypt" OnClick="btnGiaima_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</form>
</body>
</html>
