<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="HRMCore.MTools.Caption" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label1" runat="server" Text="Caption" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="Refresh" />
<asp:DataGrid ID="dtgDish" runat="server" />
<input type="hidden" id="scrollLeft" runat="server" />
<input type="hidden" id="scrollTop" runat="server" />
</asp:Content>
