<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetRPBranchsToUser" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label2" runat="server" Text="Users" />
<asp:Label ID="Label1" runat="server" Text="Report branches" />
<asp:DataGrid ID="dgUser" runat="server" />
<asp:HyperLink ID="HPLSelectUser" runat="server" Text="Select user" />
<asp:CheckBox ID="CbSelectAll" runat="server" Text="Select all" />
<asp:LinkButton ID="BtnUpdate" runat="server" Text="Update" />
<asp:TextBox ID="txtUserID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
</asp:Content>
