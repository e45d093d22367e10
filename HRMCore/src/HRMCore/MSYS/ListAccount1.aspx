<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_ListAccount1" %>
<%@ Register TagPrefix="uc" TagName="ucEmpSearch" Src="~/Include/ucEmpSearch.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Accounts" />
<uc:ucEmpSearch ID="ucEmpSearch1" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" />
<asp:Label ID="LblResponse" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<ComponentArt:Grid ID="grdList" runat="server" PageSize="50">
  <Levels>
    <ComponentArt:GridLevel DataKeyField="EmployeeID">
      <Columns>
        <ComponentArt:GridColumn DataField="Select" HeadingText="Select" ColumnType="CheckBox" />
        <ComponentArt:GridColumn DataField="EmployeeID" Visible="false" />
        <ComponentArt:GridColumn DataField="EmployeeCode" HeadingText="Employee code" />
        <ComponentArt:GridColumn DataField="FullName" HeadingText="Full name" />
        <ComponentArt:GridColumn DataField="CompanyName" HeadingText="Company" />
        <ComponentArt:GridColumn DataField="DeptName" HeadingText="Department" />
        <ComponentArt:GridColumn DataField="UserName" HeadingText="User name" DataCellServerTemplateId="EditTemplate" />
      </Columns>
    </ComponentArt:GridLevel>
  </Levels>
  <ServerTemplates>
    <ComponentArt:GridServerTemplate ID="EditTemplate"><Template><%# Container.DataItem["UserName"] %></Template></ComponentArt:GridServerTemplate>
  </ServerTemplates>
  <ClientTemplates>
    <ComponentArt:ClientTemplate ID="textUsername"><asp:TextBox ID="TextBox1" runat="server" /></ComponentArt:ClientTemplate>
    <ComponentArt:ClientTemplate ID="GroupHeadingTemplate" />
    <ComponentArt:ClientTemplate ID="LoadingFeedbackTemplate" />
    <ComponentArt:ClientTemplate ID="SliderTemplate" />
  </ClientTemplates>
</ComponentArt:Grid>
</asp:Content>
