<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_List" %>
<%@ Register TagPrefix="uc" TagName="ucEmpSearch" Src="~/Include/ucEmpSearch.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="lblErr" runat="server" />
<uc:ucEmpSearch ID="UcEmpSearch1" runat="server" />
<asp:Button ID="cmdSearch" runat="server" Text="Search" OnClick="cmdSearch_Click" />
<asp:Button ID="cmdAdd" runat="server" Text="Add" OnClick="cmdAddNew_Click" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
    OnItemCommand="dtgList_ItemCommand" OnPageIndexChanged="dtgList_PageIndexChanged">
  <Columns>
    <asp:ButtonColumn CommandName="hpLink" DataTextField="EmployeeCode" HeaderText="Code" />
    <asp:BoundColumn DataField="EmployeeID" HeaderText="ID" />
    <asp:BoundColumn DataField="EmpName" HeaderText="Full name" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
    <asp:BoundColumn DataField="SectionName" HeaderText="Section" />
    <asp:BoundColumn DataField="PositionName" HeaderText="Position" />
    <asp:BoundColumn DataField="StatusName" HeaderText="Status" />
  </Columns>
</asp:DataGrid>
</asp:Content>
