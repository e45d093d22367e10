<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_GroupPermission" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:DataGrid ID="dgGroup" runat="server" AutoGenerateColumns="false" OnItemCommand="dgGroup_ItemCommand" OnEditCommand="dgGroup_EditCommand">
  <Columns>
    <asp:ButtonColumn CommandName="Select" Text="Select" />
    <asp:ButtonColumn CommandName="Edit" Text="Edit" />
    <asp:BoundColumn DataField="GroupID" HeaderText="ID" />
    <asp:BoundColumn DataField="GroupName" HeaderText="Group" />
    <asp:BoundColumn />
  </Columns>
</asp:DataGrid>
<asp:DropDownList ID="cboModuleID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboModuleID_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboModuleID" Category="ModuleID" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownModule" />
<asp:DataGrid ID="dgFunction" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Set"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="FunctionNameE" HeaderText="Function" />
    <asp:BoundColumn DataField="MenuID" HeaderText="ID" />
    <asp:BoundColumn DataField="GroupID" HeaderText="Group" />
    <asp:BoundColumn DataField="yPermission" HeaderText="Permission" />
    <asp:BoundColumn DataField="FunctionNameV" HeaderText="Function (VN)" />
    <asp:BoundColumn DataField="NavigateUrl" HeaderText="URL" />
    <asp:BoundColumn DataField="FormID" HeaderText="Form" />
    <asp:TemplateColumn HeaderText="Run"><ItemTemplate><asp:CheckBox ID="CBread" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Save"><ItemTemplate><asp:CheckBox ID="CBSave" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Approve"><ItemTemplate><asp:CheckBox ID="CbApprove" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="CBDel" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
<asp:TextBox ID="txtGroupID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
</asp:Content>
