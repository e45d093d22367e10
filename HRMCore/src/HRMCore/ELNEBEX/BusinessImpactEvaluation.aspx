<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.BusinessImpactEvaluation" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtBusImpEval_ID" runat="server" Visible="false" />
<table>
<tr><td>Description</td><td><asp:TextBox ID="txtCourseDesc" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Course</td><td><asp:TextBox ID="txtCourseName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Company</td><td><asp:TextBox ID="txtCompanyName" runat="server" ReadOnly="true" /> <asp:TextBox ID="txtDeptName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Date</td><td><asp:TextBox ID="txtCreateDate" runat="server" ReadOnly="true" /></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgrList" runat="server" AutoGenerateColumns="false">
<Columns>
  <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
  <asp:BoundColumn DataField="FullName" HeaderText="Trainee" />
  <asp:TemplateColumn HeaderText="Applies the training"><ItemTemplate><asp:CheckBox ID="chkValue1" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Rating"><ItemTemplate><asp:DropDownList ID="cboValue2" runat="server">
    <asp:ListItem Value="" Text="" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /><asp:ListItem Value="3" /><asp:ListItem Value="4" /><asp:ListItem Value="5" />
  </asp:DropDownList></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Impact"><ItemTemplate><asp:TextBox ID="txtValue3" runat="server" TextMode="MultiLine" /></ItemTemplate></asp:TemplateColumn>
  <asp:TemplateColumn HeaderText="Comment"><ItemTemplate><asp:TextBox ID="txtValue4" runat="server" TextMode="MultiLine" /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
