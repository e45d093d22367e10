<%@ Page Language="C#" Inherits="HRMCore.MTools.Test" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="dgUser" runat="server" AllowPaging="true" OnPageIndexChanged="dgUser_PageIndexChanged" />
</form>
</body>
</html>
