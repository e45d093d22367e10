<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_NewGroup" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<uc:TableField_top ID="tableField_top1" runat="server" />
<table>
<tr><td><asp:Label ID="Label7" runat="server" Text="ID" /></td><td><asp:TextBox ID="txtID" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Group name" /></td><td><asp:TextBox ID="txtGroupName" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtGroupName" ErrorMessage="Enter the group name" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Note" /></td><td><asp:TextBox ID="txtNote" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label3" runat="server" />
<uc:TableField_bottom ID="tableField_bottom1" runat="server" />
<asp:Button ID="cmdSearch" runat="server" Text="Search" CausesValidation="false" OnClick="cmdSearch_Click" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" CausesValidation="false" OnClick="cmdAddNew_Click" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" CausesValidation="false" OnClick="cmdDelete_Click" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnPageIndexChanged="dtgList_PageIndexChanged">
  <Columns>
    <asp:BoundColumn DataField="GroupID" HeaderText="ID" />
    <asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:HyperLinkColumn DataTextField="GroupName" DataNavigateUrlField="GroupID" DataNavigateUrlFormatString="NewGroup.aspx?GroupID={0}" HeaderText="Group name" />
    <asp:BoundColumn DataField="Note" HeaderText="Note" />
  </Columns>
</asp:DataGrid>
</asp:Content>
