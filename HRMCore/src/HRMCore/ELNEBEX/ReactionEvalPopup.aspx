<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.ReactionEvalPopup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="lblTitle" runat="server" Text="Reaction evaluation" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtDeptName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Course</td><td><asp:TextBox ID="txtCourseName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>From - to date</td><td><asp:TextBox ID="txtFromDate" runat="server" ReadOnly="true" /> - <asp:TextBox ID="txtToDate" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Employee</td><td><asp:TextBox ID="txtEmployeeCode" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtFullName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>File</td><td><asp:HyperLink ID="hlReaction" runat="server" /></td></tr>
<tr><td></td><td><asp:FileUpload ID="FileAttachUpload" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" />
</asp:Content>
