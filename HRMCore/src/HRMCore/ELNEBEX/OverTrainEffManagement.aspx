<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.OverTrainEffManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function openPopupAddOverTrainEff() {
    ShowDialog('PopupAddOverTrainEff.aspx');
    return false;
}
</script>
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtOverTrainEff_ID" runat="server" Visible="false" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" /></td><td>No.</td><td><asp:TextBox ID="txtNo" runat="server" /></td></tr>
<tr><td>Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
<tr><td>Line manager</td><td><asp:DropDownList ID="cboLineManager" runat="server" /></td><td></td><td></td></tr>
</table>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnAddNew" runat="server" Text="Add new" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete the selected rows?');" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged" OnSortCommand="dtgList_SortCommand" OnItemDataBound="dtgList_ItemDataBound">
<Columns>
  <asp:BoundColumn DataField="OverTrainEff_ID" HeaderText="ID" />
  <asp:BoundColumn DataField="EmployeeID" HeaderText="Employee" />
  <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="Year" HeaderText="Year" SortExpression="Year" />
  <asp:BoundColumn DataField="No" HeaderText="No." SortExpression="No" />
  <asp:BoundColumn DataField="Date" HeaderText="Date" SortExpression="Date" />
  <asp:BoundColumn DataField="Description" HeaderText="Description" SortExpression="Description" />
  <asp:ButtonColumn CommandName="Link" DataTextField="FullName" HeaderText="Line manager" SortExpression="FullName" />
  <asp:TemplateColumn><ItemTemplate><asp:HyperLink ID="hlPopup" runat="server" Text="Edit" /></ItemTemplate></asp:TemplateColumn>
  <asp:BoundColumn DataField="Answered" HeaderText="Answered" SortExpression="Answered" />
</Columns>
</asp:DataGrid>
</asp:Content>
