<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.TrainingRequestHistory" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtRequestID" runat="server" Visible="false" />
<asp:HiddenField ID="txtDeptID" runat="server" />
<table>
<tr><td>Employee code</td><td><asp:Label ID="lblEmployeeMaster" runat="server" /></td><td>Full name</td><td><asp:Label ID="lblFullName" runat="server" /></td></tr>
<tr><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td><td>Department</td><td><asp:Label ID="lblDeptName" runat="server" /></td></tr>
<tr><td>Year</td><td><asp:Label ID="lblYear" runat="server" /></td><td>Course</td><td><asp:Label ID="lblCourse" runat="server" /></td></tr>
<tr><td>Course type</td><td><asp:Label ID="lblCourseType" runat="server" /></td><td>Course name</td><td><asp:Label ID="lblCourseName" runat="server" /></td></tr>
<tr><td>Reason</td><td><asp:Label ID="lblReason" runat="server" /></td><td>Part</td><td><asp:Label ID="lblPart" runat="server" /></td></tr>
</table>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnDelete" runat="server" Text="Roll back last step" OnClick="btnDelete_Click" />
<asp:Button ID="btnDeleteAll" runat="server" Text="Roll back all" OnClick="btnDeleteAll_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
<asp:Label ID="Label2" runat="server" Text="Review steps" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="RequestID" HeaderText="Request" />
    <asp:BoundColumn DataField="ReviewID" HeaderText="Step" />
    <asp:BoundColumn DataField="ReviewerName" HeaderText="Reviewer" />
    <asp:BoundColumn DataField="DelegateName" HeaderText="Delegate" />
    <asp:BoundColumn DataField="ActionName" HeaderText="Action" />
    <asp:BoundColumn DataField="Comment" HeaderText="Comment" />
    <asp:BoundColumn DataField="ReviewDate" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy HH:mm}" />
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="btnDelete" runat="server" Text="Roll back" Visible="false" OnClick="btnDelete_Click" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Label ID="Label3" runat="server" Text="Next reviewers" />
<asp:DataGrid ID="dtgListNext" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" />
    <asp:BoundColumn DataField="ReviewerName" HeaderText="Reviewer" />
    <asp:BoundColumn DataField="DelegateName" HeaderText="Delegate" />
  </Columns>
</asp:DataGrid>
</asp:Content>
