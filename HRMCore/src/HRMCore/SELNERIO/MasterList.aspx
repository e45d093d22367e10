<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.MasterList" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:PlaceHolder ID="phControls" runat="server" />
<asp:Label ID="lblErr" runat="server" ForeColor="Red" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label2" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <ServerTemplates>
    <ComponentArt:GridServerTemplate ID="EditTemplate"><Template><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" CommandName="Edit" /></Template></ComponentArt:GridServerTemplate>
  </ServerTemplates>
  <ClientTemplates>
    <ComponentArt:ClientTemplate ID="GroupHeadingTemplate" runat="server" />
    <ComponentArt:ClientTemplate ID="LoadingFeedbackTemplate" runat="server" />
    <ComponentArt:ClientTemplate ID="SliderTemplate" runat="server" />
  </ClientTemplates>
</ComponentArt:Grid>
</asp:Content>
