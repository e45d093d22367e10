<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.PopupAddOverTrainEff" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:TextBox ID="txtUserID" runat="server" Visible="false" /><asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtOverTrainEff_ID" runat="server" style="display:none" />
<asp:TextBox ID="txtListLM" runat="server" style="display:none" />
<table>
<tr><td>Year</td><td><asp:TextBox ID="txtYear" runat="server" /></td><td>No.</td><td><asp:TextBox ID="txtNo" runat="server" /></td></tr>
<tr><td>Date</td><td><asp:TextBox ID="txtDate" runat="server" /></td><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
<tr><td>Line manager</td><td colspan="3"><asp:DropDownList ID="cboLineManager" runat="server" />
  <asp:Button ID="btnAddLM" runat="server" Text="Add" OnClick="btnAddLM_Click" />
  <asp:Button ID="btnDelLM" runat="server" Text="Remove" OnClick="btnDelLM_Click" /></td></tr>
<tr><td></td><td colspan="3"><asp:CheckBoxList ID="lstLineManager" runat="server" /></td></tr>
</table>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="cmdClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
</asp:Content>
