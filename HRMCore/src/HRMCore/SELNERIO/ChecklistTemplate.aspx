<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.ChecklistTemplate" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Skill" />
<asp:Label ID="lblSkill" runat="server" />
<asp:TextBox ID="txtCheckListTempID" runat="server" style="display:none" />
<asp:TextBox ID="txtSkillID" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate2" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate3" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate4" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate5" runat="server" style="display:none" />
<table>
<tr><td>Checklist title</td><td><asp:TextBox ID="txtCheckListTitle" runat="server" /></td></tr>
<tr><td>Date (dd/mm/yyyy)</td><td><asp:TextBox ID="txtCheckListDate" runat="server" /></td></tr>
<tr><td>Status</td><td><asp:DropDownList ID="cboStatus" runat="server"><asp:ListItem Value="1" Text="Active" /><asp:ListItem Value="0" Text="Inactive" /></asp:DropDownList></td></tr>
<tr><td>Category group</td><td><asp:DropDownList ID="cboChecklistCateGroup" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboChecklistCateGroup_SelectedIndexChanged" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label1" runat="server" />
<table>
<tr><td>Level 2</td><td><asp:DropDownList ID="cboCate2" runat="server" />
    <asp:Button ID="btnAdd2" runat="server" Text="Add" OnClick="btnAdd2_Click" /><asp:Button ID="btnRemove2" runat="server" Text="Remove" OnClick="btnRemove2_Click" />
    <asp:CheckBoxList ID="lstCate2" runat="server" /></td></tr>
<tr><td>Level 3</td><td><asp:DropDownList ID="cboCate3" runat="server" />
    <asp:Button ID="btnAdd3" runat="server" Text="Add" OnClick="btnAdd3_Click" /><asp:Button ID="btnRemove3" runat="server" Text="Remove" OnClick="btnRemove3_Click" />
    <asp:CheckBoxList ID="lstCate3" runat="server" /></td></tr>
<tr><td>Level 4</td><td><asp:DropDownList ID="cboCate4" runat="server" />
    <asp:Button ID="btnAdd4" runat="server" Text="Add" OnClick="btnAdd4_Click" /><asp:Button ID="btnRemove4" runat="server" Text="Remove" OnClick="btnRemove4_Click" />
    <asp:CheckBoxList ID="lstCate4" runat="server" /></td></tr>
<tr><td>Level 5</td><td><asp:DropDownList ID="cboCate5" runat="server" />
    <asp:Button ID="btnAdd5" runat="server" Text="Add" OnClick="btnAdd5_Click" /><asp:Button ID="btnRemove5" runat="server" Text="Remove" OnClick="btnRemove5_Click" />
    <asp:CheckBoxList ID="lstCate5" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
</asp:Content>
