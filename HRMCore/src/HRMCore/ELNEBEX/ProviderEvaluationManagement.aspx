<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.ProviderEvaluationManagement" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="ID" runat="server" Visible="false" />
<table>
<tr><td>Provider code</td><td><asp:TextBox ID="txtProviderCode" runat="server" /></td>
    <td>Provider name</td><td><asp:TextBox ID="txtProviderName" runat="server" /></td></tr>
<tr><td>Mark from</td><td><asp:TextBox ID="txtMarkFrom" runat="server" />
      <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtMarkFrom" Enabled="false" /></td>
    <td>Mark to</td><td><asp:TextBox ID="txtMarkTo" runat="server" />
      <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtMarkTo" Enabled="false" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ftbFrom" runat="server" TargetControlID="txtMarkFrom" />
<ajaxToolkit:FilteredTextBoxExtender ID="ftbTo" runat="server" TargetControlID="txtMarkTo" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand" OnItemCommand="dtgList_ItemCommand">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="ProviderID" HeaderText="ID" />
    <asp:BoundColumn DataField="ProviderCode" HeaderText="Provider code" SortExpression="ProviderCode" />
    <asp:ButtonColumn DataTextField="ProviderName" HeaderText="Provider name" CommandName="Link" SortExpression="ProviderName" />
    <asp:BoundColumn DataField="TotalMark" HeaderText="Mark" SortExpression="TotalMark" />
  </Columns>
</asp:DataGrid>
<asp:Button ID="btnAddNew" runat="server" Text="Add new" OnClick="btnAddNew_Click" CausesValidation="false" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" CausesValidation="false" />
</asp:Content>
