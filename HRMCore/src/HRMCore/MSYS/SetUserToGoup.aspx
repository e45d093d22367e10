<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetUserToGoup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label1" runat="server" Text="Groups" />
<asp:Label ID="Label2" runat="server" Text="Users" />
<asp:DataGrid ID="dgGroup" runat="server" />
<asp:DataGrid ID="dgUser" runat="server" />
<asp:HyperLink ID="HyperLink2" runat="server" Text="Groups" />
<asp:LinkButton ID="BtnDel" runat="server" Text="Delete" />
<asp:Label ID="lblResponse" runat="server" />
<asp:TextBox ID="txtGroupID" runat="server" Visible="false" />
</asp:Content>
