<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.ELNEBEX.FileUploadPopup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function returnToOpener(file) {
    var o = window.opener;
    if (o && !o.closed && typeof o.ReceiveReactionFile == 'function') o.ReceiveReactionFile(file);
    window.close();
}
</script>
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="lblTitle" runat="server" Text="Reaction evaluation" />
<table>
<tr><td>File</td><td><asp:HyperLink ID="hlFile" runat="server" /></td></tr>
<tr><td></td><td><asp:FileUpload ID="FileAttachUpload" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
