<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="SELNERIO_Menu1" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Menu level 1" />
<asp:Label ID="lblError" runat="server" />
<table>
<tr><td><asp:Label ID="Label7" runat="server" Text="ID" /></td><td><asp:TextBox ID="txtMenuID" runat="server" ReadOnly="true" />
  <asp:Button ID="cmdSearch" runat="server" Text="Search" CausesValidation="false" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Module" /></td><td><asp:DropDownList ID="cboModuleID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboModuleID_SelectedIndexChanged" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator8" runat="server" ControlToValidate="cboModuleID" ErrorMessage="Choose the module" Text="*" />
  <ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboModuleID" Category="ModuleID" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownModule" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Name (VN)" /></td><td><asp:TextBox ID="txtFunctionNameV" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtFunctionNameV" ErrorMessage="Enter the name" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Name (EN)" /></td><td><asp:TextBox ID="txtFunctionNameE" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtFunctionNameE" ErrorMessage="Enter the English name" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="URL" /></td><td><asp:TextBox ID="txtNavigateUrl" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Rank" /></td><td><asp:TextBox ID="txtRank" runat="server" />
  <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtRank" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Display" /></td><td><asp:CheckBox ID="chkDisplay" runat="server" /></td></tr>
</table>
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" CausesValidation="false" OnClick="cmdAddNew_Click" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" CausesValidation="false" OnClick="cmdDelete_Click" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnPageIndexChanged="dtgList_PageIndexChanged">
  <Columns>
    <asp:BoundColumn DataField="MenuID" HeaderText="ID" />
    <asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:HyperLinkColumn DataTextField="FunctionNameE" DataNavigateUrlField="MenuID" DataNavigateUrlFormatString="Menu1.aspx?ID={0}" HeaderText="Name" />
    <asp:BoundColumn DataField="FunctionNameV" HeaderText="Name (VN)" />
    <asp:BoundColumn DataField="ModuleID" HeaderText="Module" />
    <asp:BoundColumn DataField="NavigateUrl" HeaderText="URL" />
    <asp:BoundColumn DataField="Rank" HeaderText="Rank" />
    <asp:BoundColumn DataField="Display" HeaderText="Display" />
  </Columns>
</asp:DataGrid>
</asp:Content>
