<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.ProviderEvaluation" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtNumColoumnIns" runat="server" style="display:none" />
Provider <asp:DropDownList ID="cboProvider" runat="server" />
<asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
<asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdProvider" runat="server" TargetControlID="cboProvider" Category="Provider" PromptText="Select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDown_Provider" />
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dgrList" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="No" HeaderText="No." />
    <asp:BoundColumn DataField="ProEvalCateID" HeaderText="ID" />
    <asp:BoundColumn DataField="ProEvalCateName" HeaderText="Criteria" />
    <asp:BoundColumn DataField="Weight" HeaderText="Weight" />
    <asp:TemplateColumn HeaderText="Provider" Visible="false"><ItemTemplate><asp:TextBox ID="txtS1" runat="server" Width="40" /><asp:TextBox ID="txtO1" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Provider" Visible="false"><ItemTemplate><asp:TextBox ID="txtS2" runat="server" Width="40" /><asp:TextBox ID="txtO2" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Provider" Visible="false"><ItemTemplate><asp:TextBox ID="txtS3" runat="server" Width="40" /><asp:TextBox ID="txtO3" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Provider" Visible="false"><ItemTemplate><asp:TextBox ID="txtS4" runat="server" Width="40" /><asp:TextBox ID="txtO4" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Provider" Visible="false"><ItemTemplate><asp:TextBox ID="txtS5" runat="server" Width="40" /><asp:TextBox ID="txtO5" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
