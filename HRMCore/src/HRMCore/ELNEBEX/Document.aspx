<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.ELNEBEX.Document" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="ColumnList" Src="~/Include/Columnlist.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<uc:TableField_top ID="TableField_top1" runat="server" />
<asp:TextBox ID="txtDocumentID" runat="server" style="display:none" />
<table>
<tr><td>Code</td><td><asp:TextBox ID="txtDocumentCode" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtDocumentCode" ErrorMessage="Code" Text="*" ValidationGroup="Save" /></td>
    <td>Name</td><td><asp:TextBox ID="txtDocumentName" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtDocumentName" ErrorMessage="Name" Text="*" ValidationGroup="Save" /></td></tr>
<tr><td>Type</td><td><asp:DropDownList ID="cboDocTypeID" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboDocTypeID" ErrorMessage="Type" Text="*" ValidationGroup="Save" /></td>
    <td>Domain</td><td><asp:DropDownList ID="cboDocDomainID" runat="server" />
      <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="cboDocDomainID" ErrorMessage="Domain" Text="*" ValidationGroup="Save" /></td></tr>
<tr><td>Brief information</td><td><asp:TextBox ID="txtBriefInfo" runat="server" /></td>
    <td>Author</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
<tr><td>Attachment</td><td colspan="3"><asp:FileUpload ID="FileAttachUpload" runat="server" />
      <asp:Label ID="lblFileAttach" runat="server" style="display:none" />
      <asp:HyperLink ID="HyperLink1" runat="server" Visible="false" />
      <asp:Button ID="btnRemove" runat="server" Text="Remove file" Visible="false" OnClick="btnRemove_Click" CausesValidation="false" /></td></tr>
<tr><td>Link</td><td><asp:TextBox ID="txtLink" runat="server" /></td>
    <td>Remark</td><td><asp:TextBox ID="txtRemark" runat="server" /></td></tr>
<tr><td>Skill</td><td><asp:DropDownList ID="cboSkillID" runat="server" /></td>
    <td>Course</td><td><asp:DropDownList ID="cboCourseID" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" ValidationGroup="Save" />
<asp:Label ID="Label1" runat="server" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccd1" runat="server" TargetControlID="cboDocTypeID" Category="DocType" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_DocType" />
<ajaxToolkit:CascadingDropDown ID="ccd2" runat="server" TargetControlID="cboDocDomainID" Category="DocDomain" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_DocDomain" />
<ajaxToolkit:CascadingDropDown ID="ccd4" runat="server" TargetControlID="cboCourseID" Category="Course" PromptText="Select..." ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDown_Course" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" CausesValidation="false" />
<asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" CausesValidation="false" />
<asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" ValidationGroup="Save" />
<asp:Button ID="btnDelete" runat="server" Text="Delete" OnClick="btnDelete_Click" CausesValidation="false" />
<uc:ColumnList ID="ColumnList1" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
  OnPageIndexChanged="dtgList_PageIndexChanged" OnItemDataBound="dtgList_ItemDataBound" OnSortCommand="dtgList_SortCommand" OnItemCommand="dtgList_ItemCommand">
  <Columns>
    <asp:BoundColumn DataField="DocumentID" HeaderText="ID" />
    <asp:ButtonColumn DataTextField="DocumentCode" HeaderText="Code" CommandName="LinkDocumentID" SortExpression="DocumentCode" />
    <asp:BoundColumn DataField="FileAttach" HeaderText="File" />
    <asp:BoundColumn DataField="DocumentName" HeaderText="Name" SortExpression="DocumentName" />
    <asp:BoundColumn DataField="DocTypeName" HeaderText="Type" />
    <asp:BoundColumn DataField="DocDomainName" HeaderText="Domain" />
    <asp:BoundColumn DataField="Author" HeaderText="Author" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</asp:Content>
