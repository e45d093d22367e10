<%@ Control Language="C#" Inherits="HRMCore.Menu.TopMenu" %>
<ComponentArt:Menu ID="Menu1" runat="server" CssClass="TopMenu" />
