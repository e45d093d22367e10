<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetUsersToBranch" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<asp:TextBox ID="txtBranchID" runat="server" Visible="false" />
<asp:Label ID="Label3" runat="server" Text="Branches" />
<asp:Label ID="Label2" runat="server" Text="Users" />
<asp:DataGrid ID="dgBranch" runat="server" />
<asp:DataGrid ID="dgUser" runat="server" />
<asp:HyperLink ID="HyperLink2" runat="server" Text="Users" />
<asp:HyperLink ID="HyperLink1" runat="server" Text="Branches" />
<asp:LinkButton ID="BtnUpdate" runat="server" Text="Update" />
</asp:Content>
