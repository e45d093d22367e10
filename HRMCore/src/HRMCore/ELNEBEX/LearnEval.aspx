<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.LearnEval" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:Label ID="lblCateNo1" runat="server" Text="Learning evaluation" />
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="Course" /></td><td><asp:Label ID="lblCourseDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="Duration" /></td><td><asp:Label ID="lblDuration" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Organized by" /></td><td><asp:Label ID="lblOrganizedBy" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Location" /></td><td><asp:Label ID="lblLocation" runat="server" /></td></tr>
</table>
<asp:PlaceHolder ID="phControls" runat="server" />
<asp:Label ID="lblErr" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
</asp:Content>
