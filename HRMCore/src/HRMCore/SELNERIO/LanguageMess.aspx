<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="SELNERIO_LanguageMess" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function CheckValidData() {
    if (document.getElementById('<%= txtLSLanguageCode.ClientID %>').value == '') { alert('Enter the code'); return false; }
    return true;
}
</script>
<asp:Label ID="Label1" runat="server" Text="Message texts" />
<asp:Label ID="lblError" runat="server" ForeColor="Red" />
<table>
<tr><td><asp:Label ID="Label7" runat="server" Text="ID" /></td><td><asp:TextBox ID="txtID" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Form" /></td><td><asp:TextBox ID="txtFormID" runat="server" />
  <asp:Button ID="cmdSearch" runat="server" Text="Search" OnClick="cmdSearch_Click" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Code" /></td><td><asp:TextBox ID="txtLSLanguageCode" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="English" /></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Vietnamese" /></td><td><asp:TextBox ID="txtVNName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Notes" /></td><td><asp:TextBox ID="txtNote" runat="server" /></td></tr>
</table>
<asp:Button ID="cmdAddNew" runat="server" Text="New" OnClick="cmdAddNew_Click" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdTest" runat="server" Text="Test" OnClick="cmdTest_Click" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" OnClick="cmdDelete_Click" />
<asp:DataGrid ID="dtgLANG" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="ID" HeaderText="ID" />
    <asp:BoundColumn DataField="FormID" HeaderText="Form" />
    <asp:HyperLinkColumn DataTextField="Code" HeaderText="Code" DataNavigateUrlField="ID" DataNavigateUrlFormatString="LanguageMess.aspx?ID={0}" />
    <asp:BoundColumn DataField="Name" HeaderText="English" />
    <asp:BoundColumn DataField="VNName" HeaderText="Vietnamese" />
    <asp:BoundColumn DataField="Notes" HeaderText="Notes" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</asp:Content>
