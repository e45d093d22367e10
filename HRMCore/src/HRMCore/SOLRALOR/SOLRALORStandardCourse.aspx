<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="HRMCore.SOLRALOR.StandardCourse" %>
<%@ Register TagPrefix="uc" TagName="TableField_top" Src="~/Include/TableField_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="TableField_bottom" Src="~/Include/TableField_bottom.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<uc:TableField_top ID="TableField_top1" runat="server" />
<table>
<tr><td>Title</td><td><asp:TextBox ID="txtTitle" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtTitle" Text="*" /></td></tr>
<tr><td>Company</td><td><asp:DropDownList ID="cboCompanyID" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboCompanyID" Text="*" /></td></tr>
<tr><td>Course type</td><td><asp:DropDownList ID="cboCourseTypeID" runat="server" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" />
<asp:ValidationSummary ID="valErrorSum" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Button ID="cmdExport" runat="server" Text="Export" OnClick="cmdExport_Click" />
<uc:TableField_bottom ID="TableField_bottom1" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboCompanyID" Category="Company" PromptText="" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
</asp:Content>
