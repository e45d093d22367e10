<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.MHR.Imports" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<table>
<tr id="trTypeImport" runat="server"><td><asp:Label ID="Label10" runat="server" Text="Import type" /></td>
    <td><asp:RadioButtonList ID="optTypeImport" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="Insert" Value="Insert" Selected="True" /></asp:RadioButtonList></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Excel file (.xls)" /></td>
    <td><input type="file" id="txtFile" runat="server" />
    <asp:Button ID="btnViewGrid" runat="server" Text="View" OnClick="btnViewGrid_Click" />
    <asp:Button ID="btnSaveGrid" runat="server" Text="Save" OnClick="btnSaveGrid_Click" />
    <asp:Button ID="btnTemplate" runat="server" Text="Template" />
    <asp:LinkButton ID="btnImport" runat="server" Text="View and check" OnClick="btnViewGrid0_Click" /></td></tr>
</table>
<asp:Label ID="lblErr" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Rows of the file" />
<asp:DataGrid ID="grdList" runat="server" AutoGenerateColumns="true">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" Checked="true" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn Visible="false"><ItemTemplate><asp:Label ID="lblErrorDtg" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
