<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.ProviderEvaluationView" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
Provider code <asp:TextBox ID="txtProviderCode" runat="server" ReadOnly="true" />
Provider name <asp:TextBox ID="txtProviderName" runat="server" ReadOnly="true" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="ProEvalCateName" HeaderText="Criteria" />
    <asp:BoundColumn DataField="Weight" HeaderText="Weight" />
    <asp:BoundColumn DataField="Mark" HeaderText="Score" />
    <asp:BoundColumn DataField="TotalMark" HeaderText="Total" />
    <asp:BoundColumn DataField="Observation" HeaderText="Observation" />
  </Columns>
</asp:DataGrid>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>
