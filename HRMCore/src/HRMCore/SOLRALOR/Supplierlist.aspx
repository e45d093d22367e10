<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.Supplierlist" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<uc:TableField_top ID="TableField_top1" runat="server" />
Title <asp:TextBox ID="txtTitle" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" />
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Button ID="cmdExport" runat="server" Text="Supplier list" OnClick="cmdExport_Click" />
<asp:Button ID="cmdExportInternal" runat="server" Text="Internal trainer list" OnClick="cmdExportInternal_Click" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
</asp:Content>
