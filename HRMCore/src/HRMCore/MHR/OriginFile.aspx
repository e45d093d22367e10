<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_OriginFile" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Original files" />
<asp:Label ID="LblError" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" />
<input type="hidden" id="txtHideEmpID" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
</asp:Content>
