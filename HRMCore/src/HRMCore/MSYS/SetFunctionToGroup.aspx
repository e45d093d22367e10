<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetFunctionToGroup" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label1" runat="server" Text="Groups" />
<asp:Label ID="Label2" runat="server" Text="Module" />
<asp:DropDownList ID="cboModuleID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboModuleID_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboModuleID" Category="ModuleID" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownModule" />
<asp:DataGrid ID="dgGroup" runat="server" AutoGenerateColumns="false" OnItemCommand="dgGroup_ItemCommand" OnEditCommand="dgGroup_EditCommand">
  <Columns>
    <asp:ButtonColumn CommandName="Select" Text="Select" />
    <asp:ButtonColumn CommandName="Edit" Text="Edit" />
    <asp:BoundColumn DataField="GroupID" HeaderText="ID" />
    <asp:BoundColumn DataField="GroupName" HeaderText="Group" />
  </Columns>
</asp:DataGrid>
<asp:DataGrid ID="dgFunction" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Set"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="FunctionNameE" HeaderText="Function" />
    <asp:BoundColumn DataField="MenuID" HeaderText="ID" />
    <asp:BoundColumn DataField="GroupID" HeaderText="Group" />
    <asp:BoundColumn DataField="yPermission" HeaderText="Permission" />
    <asp:BoundColumn DataField="NavigateUrl" HeaderText="URL" />
    <asp:BoundColumn DataField="FormID" HeaderText="Form" />
    <asp:TemplateColumn HeaderText="Run / Save / Approve / Delete"><ItemTemplate><asp:CheckBox ID="CBread" runat="server" Text="Run" /><asp:CheckBox ID="CBSave" runat="server" Text="Save" /><asp:CheckBox ID="CbApprove" runat="server" Text="Approve" /><asp:CheckBox ID="CBDel" runat="server" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="NewGroup.aspx" Text="New group" />
<asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
<asp:TextBox ID="txtGroupID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
</asp:Content>
