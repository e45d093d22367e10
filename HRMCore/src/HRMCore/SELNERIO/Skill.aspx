<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.Skill" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Button ID="btnBindata" runat="server" style="display:none" OnClick="btnBindata_Click" />
<asp:Button ID="btnDeleteSkill" runat="server" style="display:none" OnClick="btnDeleteSkill_Click" />
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Skill A" /></td><td><asp:DropDownList ID="cboSkillA" runat="server" /></td>
  <td><asp:Label ID="Label2" runat="server" Text="Skill B" /></td><td><asp:DropDownList ID="cboSkillB" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Skill C" /></td><td><asp:DropDownList ID="cboSkillC" runat="server" /></td>
  <td><asp:Label ID="Label4" runat="server" Text="Skill D" /></td><td><asp:DropDownList ID="cboSkillD" runat="server" /></td></tr>
</table>
<asp:Button ID="cmdSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<div id="SkillTree"><asp:PlaceHolder ID="PlaceHolder1" runat="server" /></div>
<ajaxToolkit:CascadingDropDown ID="ccdSkillA" runat="server" TargetControlID="cboSkillA" Category="SkillA" PromptText="Select..."
  ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillA" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillB" runat="server" TargetControlID="cboSkillB" ParentControlID="cboSkillA" Category="SkillB" PromptText="Select..."
  ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillBByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillC" runat="server" TargetControlID="cboSkillC" ParentControlID="cboSkillB" Category="SkillC" PromptText="Select..."
  ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillCByID" />
<ajaxToolkit:CascadingDropDown ID="ccdSkillD" runat="server" TargetControlID="cboSkillD" ParentControlID="cboSkillC" Category="SkillD" PromptText="Select..."
  ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_SkillDByID" />
<script type="text/javascript"><asp:Literal ID="ltlAlert" runat="server" /></script>
</asp:Content>
