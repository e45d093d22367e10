<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SELNERIO.SkillAssign" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<asp:Label ID="Label2" runat="server" Text="Skill" />
<asp:Label ID="lblSkill" runat="server" />
<asp:TextBox ID="txtSkillID" runat="server" style="display:none" />
<asp:Label ID="lblMessage" runat="server" />
<asp:DataGrid ID="dtgListArea" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="AreaID" HeaderText="ID" />
    <asp:BoundColumn DataField="SkillID" HeaderText="Linked" />
    <asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect0" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="AreaCode" HeaderText="Area code" />
    <asp:BoundColumn DataField="AreaName" HeaderText="Area" />
  </Columns>
</asp:DataGrid>
<asp:DataGrid ID="dtgListCourse" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="CourseID" HeaderText="ID" />
    <asp:BoundColumn DataField="SkillID" HeaderText="Linked" />
    <asp:TemplateColumn HeaderText="Select"><ItemTemplate><asp:CheckBox ID="chkSelect1" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="CourseName" HeaderText="Course" />
  </Columns>
</asp:DataGrid>
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClientClick="location.href='Skill.aspx';return false;" />
</asp:Content>
