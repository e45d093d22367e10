<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetFunctionToUser" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:TextBox ID="txtUserID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
<asp:Label ID="Label1" runat="server" Text="Users" />
<asp:Label ID="Label2" runat="server" Text="Module" />
<asp:Label ID="Label3" runat="server" Text="Company" />
<asp:DropDownList ID="cboCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboCompany_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompany" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<asp:Label ID="Label5" runat="server" Text="Department" />
<asp:DropDownList ID="cboDept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboDept_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDept" ParentControlID="cboCompany" Category="Dept" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:DropDownList ID="cboModuleID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboModuleID_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="CascadingDropDown1" runat="server" TargetControlID="cboModuleID" Category="ModuleID" PromptText="Please select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownModule" />
<asp:DataGrid ID="dgUser" runat="server" AutoGenerateColumns="false" OnItemCommand="dgUser_ItemCommand" OnEditCommand="dgUser_EditCommand">
  <Columns>
    <asp:ButtonColumn CommandName="Select" Text="Select" />
    <asp:ButtonColumn CommandName="Edit" Text="Edit" />
    <asp:BoundColumn DataField="UserID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserName" HeaderText="User name" />
    <asp:BoundColumn DataField="sFullName" HeaderText="Full name" />
  </Columns>
</asp:DataGrid>
<asp:DataGrid ID="dgFunction" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Set"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="FunctionNameE" HeaderText="Function" />
    <asp:BoundColumn DataField="MenuID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserID" HeaderText="User" />
    <asp:BoundColumn DataField="yPermission" HeaderText="Permission" />
    <asp:BoundColumn DataField="NavigateUrl" HeaderText="URL" />
    <asp:BoundColumn DataField="FormID" HeaderText="Form" />
    <asp:TemplateColumn HeaderText="Run / Save / Approve / Delete"><ItemTemplate><asp:CheckBox ID="CBread" runat="server" Text="Run" /><asp:CheckBox ID="CBSave" runat="server" Text="Save" /><asp:CheckBox ID="CbApprove" runat="server" Text="Approve" /><asp:CheckBox ID="CBDel" runat="server" Text="Delete" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
</asp:Content>
