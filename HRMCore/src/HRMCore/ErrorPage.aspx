<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="ErrorPage" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<div class="Error"><%= sErr %></div>
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Default.aspx" Text="Home" />
</asp:Content>
