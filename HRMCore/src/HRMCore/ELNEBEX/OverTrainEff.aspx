<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.OverTrainEff" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks1" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtOverTrainEff_ID" runat="server" Visible="false" />
<table>
<tr><td>Year</td><td><asp:Label ID="lblYear" runat="server" /></td><td>No.</td><td><asp:Label ID="lblNo" runat="server" /></td></tr>
<tr><td>Date</td><td><asp:Label ID="lblDate" runat="server" /></td><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
<tr><td>Total score</td><td><asp:Label ID="txtTotalScore" runat="server" /></td><td></td><td></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:PlaceHolder ID="phControls" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
