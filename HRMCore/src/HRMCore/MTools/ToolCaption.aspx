<%@ Page Language="C#" Inherits="HRMCore.MTools.ToolCaption" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Captions</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Label1" runat="server" Text="Captions of the page" />
<asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
<asp:DataGrid ID="dtgDish" runat="server" AutoGenerateColumns="false" DataKeyField="AutoID" AllowPaging="true" PageSize="20"
    OnEditCommand="dtgDish_EditCommand" OnCancelCommand="dtgDish_CancelCommand" OnUpdateCommand="dtgDish_UpdateCommand"
    OnDeleteCommand="dtgDish_DeleteCommand" OnPageIndexChanged="dtgDish_PageIndexChanged">
  <Columns>
    <asp:BoundColumn DataField="ControlID" HeaderText="Control" ReadOnly="true" />
    <asp:BoundColumn DataField="ColumnIndex" HeaderText="Column" ReadOnly="true" />
    <asp:TemplateColumn HeaderText="VN">
      <ItemTemplate><%# Eval("VN") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCapVN" runat="server" Text='<%# Eval("VN") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="EN">
      <ItemTemplate><%# Eval("EN") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCapEN" runat="server" Text='<%# Eval("EN") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
    <asp:ButtonColumn CommandName="Delete" Text="Delete" />
  </Columns>
</asp:DataGrid>
<asp:Button ID="cmdDeleteAll" runat="server" Text="Delete all" OnClick="cmdDeleteAll_Click" />
</form>
</body>
</html>
