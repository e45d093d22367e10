<%@ Page Language="C#" MasterPageFile="~/MasterPageOLD.master" Inherits="MSYS_ListUser" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Users" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" OnClick="cmdAddNew_Click" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" OnClick="cmdDelete_Click" />
<asp:Label ID="LblResponse" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50" OnPageIndexChanged="dtgList_PageIndexChanged">
  <Columns>
    <asp:BoundColumn DataField="UserID" HeaderText="ID" />
    <asp:TemplateColumn HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:HyperLinkColumn DataTextField="UserName" DataNavigateUrlField="UserID" DataNavigateUrlFormatString="NewUser.aspx?ID={0}" HeaderText="User name" />
    <asp:BoundColumn DataField="sFullName" HeaderText="Full name" />
    <asp:BoundColumn DataField="EmployeeCode" HeaderText="Employee code" />
    <asp:BoundColumn DataField="CompanyName" HeaderText="Company" />
    <asp:BoundColumn DataField="DeptName" HeaderText="Department" />
  </Columns>
</asp:DataGrid>
</asp:Content>
