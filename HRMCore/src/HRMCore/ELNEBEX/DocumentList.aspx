<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.DocumentList" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>ID</td><td><asp:TextBox ID="txtDocumentID" runat="server" /></td>
    <td>Code</td><td><asp:TextBox ID="txtDocumentCode" runat="server" /></td></tr>
<tr><td>Name</td><td><asp:TextBox ID="txtDocumentName" runat="server" /></td>
    <td>Type</td><td><asp:DropDownList ID="cboDocTypeID" runat="server" /></td></tr>
<tr><td>Domain</td><td><asp:DropDownList ID="cboDocDomainID" runat="server" /></td>
    <td>Brief information</td><td><asp:TextBox ID="txtBriefInfo" runat="server" /></td></tr>
<tr><td>Author</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td>
    <td>Link</td><td><asp:TextBox ID="txtLink" runat="server" /></td></tr>
</table>
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboDocTypeID" Category="DocType" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_DocType" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDocDomainID" Category="DocDomain" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_DocDomain" />
<asp:Label ID="lblMessage" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
<asp:Button ID="btnMailTo" runat="server" Text="Mail to" OnClick="btnMailTo_Click" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand" OnItemCommand="dtgList_ItemCommand">
  <Columns>
    <asp:BoundColumn DataField="DocumentID" HeaderText="ID" />
    <asp:BoundColumn DataField="DocumentCode" HeaderText="Code" SortExpression="DocumentCode" />
    <asp:HyperLinkColumn DataTextField="DocumentName" HeaderText="Name" DataNavigateUrlField="Link" SortExpression="DocumentName" />
    <asp:BoundColumn DataField="DocTypeName" HeaderText="Type" />
    <asp:BoundColumn DataField="DocDomainName" HeaderText="Domain" />
    <asp:BoundColumn DataField="Author" HeaderText="Author" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</asp:Content>
