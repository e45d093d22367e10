<%@ Page Language="C#" Inherits="Test_Gen_Class" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Gen class</title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="cboTable" runat="server" />
<asp:Button ID="btnExc" runat="server" Text="Generate" OnClick="btnExc_Click" />
<asp:Button ID="cboReset" runat="server" Text="Reset" OnClick="cboReset_Click" />
<asp:Button ID="cmdExport" runat="server" Text="Export" /><br />
<asp:Label ID="lblResult" runat="server" /><br />
<asp:TextBox ID="txtSQL" runat="server" TextMode="MultiLine" Rows="30" Columns="120" />
<asp:DataGrid ID="dgEnum" runat="server" />
</form>
</body>
</html>
