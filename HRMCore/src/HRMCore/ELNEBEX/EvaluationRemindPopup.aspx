<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.EvaluationRemindPopup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="lblTitle" runat="server" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtDeptName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Course</td><td><asp:TextBox ID="txtCourseName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>From - to date</td><td><asp:TextBox ID="txtFromDate" runat="server" ReadOnly="true" /> - <asp:TextBox ID="txtToDate" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Employee</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtFullName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Remind to</td><td><asp:DropDownList ID="cboRemindTo" runat="server" /><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSendMail" runat="server" Text="Send mail" OnClick="btnSendMail_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" />
</asp:Content>
