<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="SOLRALOR_HR_EmpCV" %>
<%@ Register TagPrefix="uc" TagName="ucEmpReport" Src="~/Include/ucEmpReport.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<uc:ucEmpReport ID="UcEmpReport1" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Title" /></td>
    <td><asp:TextBox ID="txtTitle" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td><asp:Label ID="lblDate" runat="server" Text="Joined from / to (dd/MM/yyyy)" /></td>
    <td><asp:TextBox ID="txtFromDate" runat="server" /><ajaxToolkit:CalendarExtender ID="defaultCalendarExtender" runat="server" TargetControlID="txtFromDate" />
    <asp:RequiredFieldValidator ID="RFVBrithDay" runat="server" ControlToValidate="txtFromDate" Text="*" />
    <asp:CustomValidator ID="CVdBrithDay" runat="server" ControlToValidate="txtFromDate" />
    <asp:TextBox ID="txtToDate" runat="server" /><ajaxToolkit:CalendarExtender ID="defaultCalendarExtender1" runat="server" TargetControlID="txtToDate" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtToDate" Text="*" />
    <asp:CustomValidator ID="Customvalidator1" runat="server" ControlToValidate="txtToDate" /></td></tr>
</table>
<asp:Button ID="cmdExport" runat="server" Text="Export" OnClick="cmdExport_Click" />
<asp:Panel ID="pnlPopup" runat="server" style="display:none">Please wait...</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="mdlPopup" runat="server" TargetControlID="pnlPopup" PopupControlID="pnlPopup" />
</asp:Content>
