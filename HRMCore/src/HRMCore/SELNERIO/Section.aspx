<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.Section" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtSectionID" runat="server" style="display:none" />
<table>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboCompanyID" ErrorMessage="Company" Text="*" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="cboDeptID" ErrorMessage="Department" Text="*" /></td></tr>
<tr><td>Section code</td><td><asp:TextBox ID="txtSectionCode" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtSectionCode" ErrorMessage="Section code" Text="*" /></td>
  <td>Section name</td><td><asp:TextBox ID="txtSectionName" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="txtSectionName" ErrorMessage="Section name" Text="*" /></td></tr>
<tr><td>Remark</td><td><asp:TextBox ID="txtRemark" runat="server" /></td>
  <td>Rank</td><td><asp:TextBox ID="txtRank" runat="server" /></td></tr>
<tr><td>Used</td><td><asp:DropDownList ID="cboUsed" runat="server" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="cboUsed" InitialValue="-1" ErrorMessage="Used" Text="*" /></td><td></td><td></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<asp:Button ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" CausesValidation="false" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" CausesValidation="false" OnClick="btnDelete_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="SectionID">
      <Columns>
        <ComponentArt:GridColumn DataField="SectionID" Visible="false" />
        <ComponentArt:GridColumn DataField="SectionCode" HeadingText="Section code" />
        <ComponentArt:GridColumn DataField="SectionName" HeadingText="Section name" />
        <ComponentArt:GridColumn DataField="CompanyName" HeadingText="Company" />
        <ComponentArt:GridColumn DataField="DeptName" HeadingText="Department" />
        <ComponentArt:GridColumn DataField="Rank" HeadingText="Rank" />
        <ComponentArt:GridColumn DataField="Remark" HeadingText="Remark" />
        <ComponentArt:GridColumn DataField="Used" HeadingText="Used" />
        <ComponentArt:GridColumn HeadingText="Edit" DataCellServerTemplateId="EditTemplate" />
        <ComponentArt:GridColumn DataField="Select" HeadingText="Select" ColumnType="CheckBox" />
      </Columns>
    </ComponentArt:GridLevel>
  </Levels>
  <ServerTemplates>
    <ComponentArt:GridServerTemplate ID="EditTemplate"><Template><asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" CommandName="Edit" CausesValidation="false" /></Template></ComponentArt:GridServerTemplate>
  </ServerTemplates>
  <ClientTemplates>
    <ComponentArt:ClientTemplate ID="GroupHeadingTemplate" runat="server" />
    <ComponentArt:ClientTemplate ID="LoadingFeedbackTemplate" runat="server" />
    <ComponentArt:ClientTemplate ID="SliderTemplate" runat="server" />
  </ClientTemplates>
</ComponentArt:Grid>
</asp:Content>
