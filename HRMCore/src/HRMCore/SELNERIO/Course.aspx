<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.Course" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtCourseID" runat="server" style="display:none" />
<table>
<tr><td>Course type</td><td><asp:DropDownList ID="cboCourseTypeID" runat="server" /></td>
  <td>Course name</td><td><asp:TextBox ID="txtCourseName" runat="server" /></td></tr>
<tr><td>Content</td><td><asp:TextBox ID="txtContentRemark" runat="server" /></td>
  <td>Remark</td><td><asp:TextBox ID="txtRemark" runat="server" /></td></tr>
<tr><td>Rank</td><td><asp:TextBox ID="txtRank" runat="server" /></td>
  <td>Used</td><td><asp:DropDownList ID="cboUsed" runat="server" /></td></tr>
</table>
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<ComponentArt:Grid ID="grdList" runat="server">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="CourseID">
      <Columns>
        <ComponentArt:GridColumn DataField="CourseID" Visible="false" />
        <ComponentArt:GridColumn DataField="STT" HeadingText="No" />
        <ComponentArt:GridColumn DataField="CourseName" HeadingText="Course name" />
        <ComponentArt:GridColumn DataField="CourseTypeName" HeadingText="Course type" />
        <ComponentArt:GridColumn DataField="ContentRemark" HeadingText="Content" />
        <ComponentArt:GridColumn DataField="Remark" HeadingText="Remark" />
        <ComponentArt:GridColumn DataField="Rank" HeadingText="Rank" />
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
