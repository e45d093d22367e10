<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.Supplierevaluation" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:DataGrid ID="dgrList" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="ProviderID" HeaderText="ID" />
    <asp:BoundColumn DataField="ProviderCode" HeaderText="Code" />
    <asp:BoundColumn DataField="ProviderName" HeaderText="Provider" />
    <asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnReport" runat="server" Text="Report" OnClick="btnReport_Click" />
</asp:Content>
