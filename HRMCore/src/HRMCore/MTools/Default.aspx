<%@ Page Language="C#" Inherits="HRMCore.MTools.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Tools</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
