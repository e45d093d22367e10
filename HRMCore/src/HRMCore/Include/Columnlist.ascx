<%@ Control Language="C#" AutoEventWireup="false" Inherits="HRMCore.Include.ColumnList" %>
<asp:Label ID="lblPageRows" runat="server" Text="Rows per page" />
<asp:TextBox ID="tbPageRows" runat="server" Text="50" Width="40" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="tbPageRows" />
<input type="button" id="btnPRChanged" runat="server" value="Go" />
<asp:Label ID="lblTotalRows" runat="server" Text="Total rows:" /> <asp:Label ID="lblTotalRow" runat="server" />
<asp:Label ID="lblSort" runat="server" Visible="false" />
<input type="button" id="btnSort" runat="server" value="Sort" style="display:none" />
