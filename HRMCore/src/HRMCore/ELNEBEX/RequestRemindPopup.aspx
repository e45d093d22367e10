<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.RequestRemindPopup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="lblTitle" runat="server" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Department</td><td><asp:TextBox ID="txtDeptName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Course</td><td><asp:TextBox ID="txtCourseName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Status</td><td><asp:TextBox ID="txtStatus" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Employee code</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Full name</td><td><asp:TextBox ID="txtFullName" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="lblMailTo" runat="server" /></td><td>
  <asp:DropDownList ID="cboLineManager" runat="server" />
  <asp:DropDownList ID="cboTraining" runat="server" />
  <asp:TextBox ID="txtStaff" runat="server" />
</td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSendMail" runat="server" Text="Send mail" OnClick="btnSendMail_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" />
</asp:Content>
