<%@ Page Language="C#" MasterPageFile="~/MasterPagePopup.master" Inherits="HRMCore.MASS.EmpCheckList" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<table>
<tr><td>Employee</td><td><asp:Label ID="lblFullName" runat="server" /></td>
    <td>Job title</td><td><asp:Label ID="lblJobTitle" runat="server" /></td></tr>
<tr><td>Area</td><td><asp:Label ID="lblAreaName" runat="server" /></td>
    <td>Checklist</td><td><asp:Label ID="lblChecklistTitle" runat="server" /></td></tr>
</table>
<asp:Label ID="lblJobTitle2" runat="server" />
<asp:TextBox ID="txtValue" runat="server" style="display:none" />
<asp:TextBox ID="txtCheckListTempID" runat="server" style="display:none" />
<asp:TextBox ID="txtSkillID" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate2" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate3" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate4" runat="server" style="display:none" />
<asp:TextBox ID="txtListCate5" runat="server" style="display:none" />
<h4>Level 2</h4>
<asp:DataGrid ID="dtgList2" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundColumn DataField="ChkLstCateName" HeaderText="Category" />
<asp:TemplateColumn><ItemTemplate><asp:RadioButtonList ID="radStatus" runat="server" RepeatDirection="Horizontal" onclick="CalcChecklist(2)"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid>
% <asp:TextBox ID="txtTotal2" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="ftxtTotal2" runat="server" TargetControlID="txtTotal2" />
<asp:TextBox ID="txtTotalRow2" runat="server" style="display:none" />
<h4>Level 3</h4>
<asp:DataGrid ID="dtgList3" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundColumn DataField="ChkLstCateName" HeaderText="Category" />
<asp:TemplateColumn><ItemTemplate><asp:RadioButtonList ID="radStatus" runat="server" RepeatDirection="Horizontal" onclick="CalcChecklist(3)"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid>
% <asp:TextBox ID="txtTotal3" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtTotal3" />
<asp:TextBox ID="txtTotalRow3" runat="server" style="display:none" />
<h4>Level 4</h4>
<asp:DataGrid ID="dtgList4" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundColumn DataField="ChkLstCateName" HeaderText="Category" />
<asp:TemplateColumn><ItemTemplate><asp:RadioButtonList ID="radStatus" runat="server" RepeatDirection="Horizontal" onclick="CalcChecklist(4)"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid>
% <asp:TextBox ID="txtTotal4" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtTotal4" />
<asp:TextBox ID="txtTotalRow4" runat="server" style="display:none" />
<h4>Level 5</h4>
<asp:DataGrid ID="dtgList5" runat="server" AutoGenerateColumns="false">
<Columns><asp:BoundColumn DataField="ChkLstCateName" HeaderText="Category" />
<asp:TemplateColumn><ItemTemplate><asp:RadioButtonList ID="radStatus" runat="server" RepeatDirection="Horizontal" onclick="CalcChecklist(5)"><asp:ListItem Value="1">Yes</asp:ListItem><asp:ListItem Value="0">No</asp:ListItem></asp:RadioButtonList></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid>
% <asp:TextBox ID="txtTotal5" runat="server" /><ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender3" runat="server" TargetControlID="txtTotal5" />
<asp:TextBox ID="txtTotalRow5" runat="server" style="display:none" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
<script type="text/javascript">
// The share (%) of a level's categories answered Yes.
function CalcChecklist(level) {
    var grid = document.getElementById('ctl00_CPH_dtgList' + level), yes = 0;
    var rows = document.getElementById('ctl00_CPH_txtTotalRow' + level).value * 1;
    if (grid) { var r = grid.getElementsByTagName('input'); for (var i = 0; i < r.length; i++) if (r[i].checked && r[i].value == '1') yes++; }
    document.getElementById('ctl00_CPH_txtTotal' + level).value = rows > 0 ? Math.round(100 * yes / rows) : 0;
}
<asp:Literal ID="ltlAlert" runat="server" />
</script>
</asp:Content>
