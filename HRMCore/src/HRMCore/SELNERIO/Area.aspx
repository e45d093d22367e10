<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.Area" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtAreaID" runat="server" style="display:none" />
<table>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" /></td>
  <td>Department</td><td><asp:DropDownList ID="cboDeptID" runat="server" /></td></tr>
<tr><td>Section</td><td><asp:DropDownList ID="cboSectionID" runat="server" /></td>
  <td>Area code</td><td><asp:TextBox ID="txtAreaCode" runat="server" /></td></tr>
<tr><td>Area name</td><td><asp:TextBox ID="txtAreaName" runat="server" /></td>
  <td>Rank</td><td><asp:TextBox ID="txtRank" runat="server" /></td></tr>
<tr><td>Remark</td><td><asp:TextBox ID="txtRemark" runat="server" /></td>
  <td>Used</td><td><asp:DropDownList ID="cboUsed" runat="server" /></td></tr>
</table>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboDeptID" ParentControlID="cboCompanyID" Category="Dept" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdSectionID" runat="server" TargetControlID="cboSectionID" ParentControlID="cboDeptID" Category="Section" PromptText="Select..."
  ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="AreaID">
      <Columns>
        <ComponentArt:GridColumn DataField="AreaID" Visible="false" />
        <ComponentArt:GridColumn DataField="AreaCode" HeadingText="Area code" />
        <ComponentArt:GridColumn DataField="AreaName" HeadingText="Area name" />
        <ComponentArt:GridColumn DataField="CompanyName" HeadingText="Company" />
        <ComponentArt:GridColumn DataField="DeptName" HeadingText="Department" />
        <ComponentArt:GridColumn DataField="SectionName" HeadingText="Section" />
        <ComponentArt:GridColumn DataField="Rank" HeadingText="Rank" />
        <ComponentArt:GridColumn DataField="Remark" HeadingText="Remark" />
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
