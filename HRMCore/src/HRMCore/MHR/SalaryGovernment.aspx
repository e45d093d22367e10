<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_SalaryGovernment" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
</asp:Content>
