<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_SetBranchsToUser" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Users" />
<asp:Label ID="Label1" runat="server" Text="Branches" />
<asp:Label ID="Label3" runat="server" Text="Company" />
<asp:DropDownList ID="cboCompany" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboCompany_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompany" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<asp:Label ID="Label5" runat="server" Text="Department" />
<asp:DropDownList ID="cboDept" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboDept_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDept" ParentControlID="cboCompany" Category="Dept" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:Label ID="Label4" runat="server" Text="Branches of company" />
<asp:DropDownList ID="cboCompanyID" runat="server" AutoPostBack="true" OnSelectedIndexChanged="cboCompanyID_SelectedIndexChanged" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Please select..." ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<asp:DataGrid ID="dgUser" runat="server" AutoGenerateColumns="false" OnItemCommand="dgUser_ItemCommand" OnEditCommand="dgUser_EditCommand">
  <Columns>
    <asp:ButtonColumn CommandName="Select" Text="Select" />
    <asp:ButtonColumn CommandName="Edit" Text="Edit" />
    <asp:BoundColumn DataField="UserID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserName" HeaderText="User name" />
    <asp:BoundColumn DataField="sFullName" HeaderText="Full name" />
  </Columns>
</asp:DataGrid>
<asp:DataGrid ID="dgBranch" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateColumn HeaderText="Set"><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
    <asp:BoundColumn DataField="LSDeptID" HeaderText="ID" />
    <asp:BoundColumn DataField="UserID" HeaderText="User" />
    <asp:BoundColumn DataField="LSCompanyID" HeaderText="Company" />
  </Columns>
</asp:DataGrid>
<asp:Button ID="cmdUpdate" runat="server" Text="Update" OnClick="cmdUpdate_Click" />
<asp:TextBox ID="txtUserID" runat="server" Visible="false" />
<asp:TextBox ID="txtRowth" runat="server" Visible="false" />
</asp:Content>
