<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.AccountCode" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtAccountCodeID" runat="server" style="display:none" />
<table>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Company code</td><td><asp:TextBox ID="txtCompCode" runat="server" /></td>
  <td>A code</td><td><asp:TextBox ID="txtACode" runat="server" /></td></tr>
<tr><td>B code</td><td><asp:TextBox ID="txtBCode" runat="server" /></td>
  <td>TR code</td><td><asp:TextBox ID="txtTRCode" runat="server" /></td></tr>
<tr><td>Course fee</td><td><asp:DropDownList ID="cboIsCourseFee" runat="server" /></td>
  <td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
<tr><td>Used</td><td><asp:DropDownList ID="cboUsed" runat="server" /></td><td></td><td></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="AccountCodeID">
      <Columns>
        <ComponentArt:GridColumn DataField="AccountCodeID" Visible="false" />
        <ComponentArt:GridColumn DataField="ACode" HeadingText="A code" />
        <ComponentArt:GridColumn DataField="BCode" HeadingText="B code" />
        <ComponentArt:GridColumn DataField="TRCode" HeadingText="TR code" />
        <ComponentArt:GridColumn DataField="Description" HeadingText="Description" />
        <ComponentArt:GridColumn DataField="CompanyName" HeadingText="Company" />
        <ComponentArt:GridColumn DataField="DeptName" HeadingText="Department" />
        <ComponentArt:GridColumn DataField="IsCourseFee" HeadingText="Course fee" />
        <ComponentArt:GridColumn DataField="Used" HeadingText="Used" />
        <ComponentArt:GridColumn HeadingText="Edit" DataCellServerTemplateId="EditTemplate" />
        <ComponentArt:GridColumn DataField="Select" HeadingText="Select" ColumnType="CheckBox" />
      </Columns>
    </ComponentArt:GridLevel>
  </Levels>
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
