<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.Trainer" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtTrainerID" runat="server" style="display:none" />
<asp:TextBox ID="txtFromSource" runat="server" style="display:none" />
<asp:TextBox ID="txtListCourses" runat="server" style="display:none" />
<table>
<tr><td><asp:RadioButton ID="optExternal" runat="server" GroupName="FromSource" Text="External" AutoPostBack="true" OnCheckedChanged="optFrom_CheckedChanged" /></td>
  <td><asp:DropDownList ID="cboProviderID" runat="server" /></td>
  <td><asp:RadioButton ID="optOther" runat="server" GroupName="FromSource" Text="Other" AutoPostBack="true" OnCheckedChanged="optFrom_CheckedChanged" /></td>
  <td><asp:TextBox ID="txtOtherName" runat="server" /></td></tr>
<tr><td>Trainer code</td><td><asp:TextBox ID="txtTrainerCode" runat="server" /></td>
  <td>Trainer name</td><td><asp:TextBox ID="txtTrainerName" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /></td>
  <td>Telephone</td><td><asp:TextBox ID="txtTelephone" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /></td>
  <td>Rank</td><td><asp:TextBox ID="txtRank" runat="server" /></td></tr>
<tr><td>Used</td><td><asp:DropDownList ID="cboUsed" runat="server" /></td><td></td><td></td></tr>
<tr><td>Courses</td><td colspan="3"><asp:DropDownList ID="cboCourses" runat="server" />
    <asp:Button ID="btnAddCourse" runat="server" Text="Add" OnClick="btnAddCourse_Click" />
    <asp:Button ID="btnDelCourse" runat="server" Text="Remove" OnClick="btnDelCourse_Click" />
    <asp:CheckBoxList ID="lstCourses" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Button ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="TrainerID">
      <Columns>
        <ComponentArt:GridColumn DataField="TrainerID" Visible="false" />
        <ComponentArt:GridColumn DataField="No" HeadingText="No" />
        <ComponentArt:GridColumn DataField="TrainerCode" HeadingText="Trainer code" />
        <ComponentArt:GridColumn DataField="TrainerName" HeadingText="Trainer name" />
        <ComponentArt:GridColumn DataField="FromSourceName" HeadingText="Provider" />
        <ComponentArt:GridColumn DataField="Address" HeadingText="Address" />
        <ComponentArt:GridColumn DataField="Telephone" HeadingText="Telephone" />
        <ComponentArt:GridColumn DataField="Email" HeadingText="Email" />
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
