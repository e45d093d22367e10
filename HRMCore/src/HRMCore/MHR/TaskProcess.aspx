<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_TaskProcess" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<br /><asp:Label ID="Label11" runat="server" Text="Task Process" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<asp:Label ID="LblError" runat="server" />
<br /><asp:Label ID="Label8" runat="server" Text="Position" />
<asp:DropDownList ID="cboPositionID" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Job Title" />
<asp:DropDownList ID="cboJobTitleID" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Start Date" />
<asp:TextBox ID="txtStartDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtStartDate" />
<asp:CustomValidator ID="CVdStartDate" runat="server" ControlToValidate="txtStartDate" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator9" runat="server" ControlToValidate="txtStartDate" Text="*" />
<br /><asp:Label ID="Label7" runat="server" Text="End Date" />
<asp:TextBox ID="txtEndDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtEndDate" />
<asp:CustomValidator ID="Customvalidator1" runat="server" ControlToValidate="txtEndDate" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtEndDate" Text="*" />
<br /><asp:Label ID="Label1" runat="server" Text="Day Amount" />
<asp:TextBox ID="txtDayAmount" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtDayAmount" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label12" runat="server" Text="Business" />
<asp:DropDownList ID="cboBusinessID" runat="server" />
<br /><asp:Label ID="Label2" runat="server" Text="Estimate" />
<asp:TextBox ID="txtEstimate" runat="server" />
<br /><asp:Label ID="Label3" runat="server" Text="Sales" />
<asp:TextBox ID="txtSales" runat="server" />
<asp:DropDownList ID="cboCurencyID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="cboCurencyID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label9" runat="server" Text="Organization" />
<asp:TextBox ID="txtOrganization" runat="server" />
<br /><asp:Label ID="Label10" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<ajaxToolkit:CascadingDropDown ID="ccdPositionID" runat="server" TargetControlID="cboPositionID" Category="Position" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownPosition" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitleID" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdBusinessID" runat="server" TargetControlID="cboBusinessID" Category="Business" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownBusiness" />
<ajaxToolkit:CascadingDropDown ID="ccdCurencyID" runat="server" TargetControlID="cboCurencyID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<input type="hidden" id="txtHideID" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<asp:DataGrid ID="dtgList" runat="server" />
</asp:Content>
