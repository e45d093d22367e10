<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.SELNERIO.SkillAddEdit" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="lblSkillHearder" runat="server" Text="Skill" />
<asp:TextBox ID="txtSkillID" runat="server" style="display:none" />
<asp:TextBox ID="txtParentID" runat="server" style="display:none" />
<asp:TextBox ID="txtLevel" runat="server" style="display:none" />
<asp:TextBox ID="txtStatusClose" runat="server" style="display:none" />
<table>
<tr><td>Skill name</td><td><asp:TextBox ID="txtSkillName" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="txtSkillName" ErrorMessage="Skill name" Text="*" /></td></tr>
<tr><td>Rank</td><td><asp:TextBox ID="txtRank" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtRank" /></td></tr>
<tr><td>Checklist</td><td><asp:LinkButton ID="btnCheckList" runat="server" Text="Checklist" CausesValidation="false" OnClick="btnCheckList_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Button ID="btnSaveAdd" runat="server" Text="Save and add" OnClick="btnSaveAdd_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSaveClose_Click" />
<asp:Button ID="btnClose" runat="server" Text="Close" CausesValidation="false" OnClick="btnClose_Click" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
