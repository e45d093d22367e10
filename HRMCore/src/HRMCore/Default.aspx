<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="Default" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
</asp:Content>
