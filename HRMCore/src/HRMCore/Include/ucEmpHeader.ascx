<%@ Control Language="C#" Inherits="HRMCore.Include.ucEmpHeader" %>
<table class="EmpHeader">
<tr><td><asp:Label ID="Label5" runat="server" Text="Employee code" /></td><td><asp:Label ID="lblEmpCode" runat="server" /> <asp:HyperLink ID="hplSearch" runat="server" Text="Search" /></td>
    <td><asp:Label ID="Label8" runat="server" Text="Full name" /></td><td><asp:Label ID="lblFullName" runat="server" /></td>
    <td><asp:Label ID="Label1" runat="server" Text="Join date" /></td><td><asp:Label ID="lblJoinDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Company" /></td><td><asp:Label ID="lblCompanyName" runat="server" /></td>
    <td><asp:Label ID="lblDept" runat="server" Text="Department" /></td><td><asp:Label ID="lblDeptName" runat="server" /></td>
    <td><asp:Label ID="Label9" runat="server" Text="Section" /></td><td><asp:Label ID="lblSectionName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label11" runat="server" Text="Job title" /></td><td><asp:Label ID="lblJobTitle" runat="server" /></td>
    <td><asp:Label ID="Label13" runat="server" Text="Position" /></td><td><asp:Label ID="lblPosition" runat="server" /></td>
    <td><asp:Label ID="Label15" runat="server" Text="Status" /></td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
</table>
