<%@ Page Language="C#" Inherits="HRMCore.MTools.ToolLanguages" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Message texts</title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Message texts of" />
<asp:LinkButton ID="btnBack" runat="server" OnClick="btnBack_Click" />
<asp:LinkButton ID="btnCompage" runat="server" Text="Shared texts" OnClick="btnCompage_Click" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate><asp:Label ID="lblMess" runat="server" /></ContentTemplate></asp:UpdatePanel>
<asp:DataGrid ID="dtgDish" runat="server" AutoGenerateColumns="false" DataKeyField="ID" AllowPaging="true" PageSize="20"
    OnEditCommand="dtgDish_EditCommand" OnCancelCommand="dtgDish_CancelCommand" OnUpdateCommand="dtgDish_UpdateCommand"
    OnDeleteCommand="dtgDish_DeleteCommand" OnPageIndexChanged="dtgDish_PageIndexChanged">
  <Columns>
    <asp:TemplateColumn HeaderText="Code">
      <ItemTemplate><%# Eval("Code") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCode" runat="server" Text='<%# Eval("Code") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="VN">
      <ItemTemplate><%# Eval("VNName") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCapVN" runat="server" Text='<%# Eval("VNName") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="EN">
      <ItemTemplate><%# Eval("Name") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCapEN" runat="server" Text='<%# Eval("Name") %>' /></EditItemTemplate>
    </asp:TemplateColumn>
    <asp:EditCommandColumn EditText="Edit" UpdateText="Update" CancelText="Cancel" />
    <asp:ButtonColumn CommandName="Delete" Text="Delete" />
  </Columns>
</asp:DataGrid>
<asp:Panel ID="PNL" runat="server">
  <asp:Panel ID="Panel3" runat="server">
    Code <asp:TextBox ID="txtCode" runat="server" />
    VN <asp:TextBox ID="txtVN" runat="server" />
    EN <asp:TextBox ID="txtEN" runat="server" />
  </asp:Panel>
  <asp:Button ID="cmdAddNew" runat="server" Text="Add" OnClick="cmdAddNew_Click" />
  <asp:Button ID="ButtonOk" runat="server" Text="OK" />
  <asp:Button ID="ButtonCancel" runat="server" Text="Cancel" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="ButtonOk" PopupControlID="PNL" />
<asp:Button ID="Button1" runat="server" Text="Write XML" OnClick="Button1_Click" />
<asp:Button ID="cmdDeleteAll" runat="server" Text="Delete all" OnClick="cmdDeleteAll_Click" />
<ajaxToolkit:ConfirmButtonExtender ID="ConfirmButtonExtender2" runat="server" TargetControlID="cmdDeleteAll" />
</form>
</body>
</html>
