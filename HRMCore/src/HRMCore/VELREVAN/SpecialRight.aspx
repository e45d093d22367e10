<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="VELREVAN_SpecialRight" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
</asp:Content>
