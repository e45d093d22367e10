<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_SalaryCompany" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
</asp:Content>
