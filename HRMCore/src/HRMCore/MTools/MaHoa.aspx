<%@ Page Language="C#" Inherits="HRMCore.MTools.MaHoa" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Encrypt</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Key" /> <asp:TextBox ID="txtMainKey" runat="server" /><br />
<asp:Label ID="Label2" runat="server" Text="Text" /> <asp:TextBox ID="txtText" runat="server" /><br />
<asp:Button ID="cmdMahoa" runat="server" Text="Encrypt" OnClick="cmdMahoa_Click" />
<asp:Button ID="cmdGiaima" runat="server" Text="Decrypt" OnClick="cmdGiaima_Click" />
<asp:Button ID="cmdMd5" runat="server" Text="MD5" OnClick="cmdMd5_Click" /><br />
<asp:Label ID="lblResult" runat="server" /><br />
<asp:Label ID="lblResult1" runat="server" /><br />
<asp:Label ID="Label3" runat="server" Text="Text keyed by its MD5" /> <asp:TextBox ID="txtMahoa" runat="server" />
<asp:Button ID="btnMahoa" runat="server" Text="Encrypt" OnClick="btnMahoa_Click" />
<asp:Button ID="btnGiaima" runat="server" Text="Decrypt" /><br />
<asp:Label ID="result" runat="server" /> <asp:Label ID="result1" runat="server" />
</form>
</body>
</html>
