<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Contract" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:HyperLink ID="HLKContractList" runat="server" Text="Contract list" />
<br /><asp:Label ID="Label12" runat="server" Text="Contract" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<asp:Label ID="LblError" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Head Emp" />
<asp:DropDownList ID="cboHeadEmp" runat="server" />
<br /><asp:Label ID="Label1" runat="server" Text="Contract No" />
<asp:TextBox ID="txtContractNo" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="txtContractNo" Text="*" />
<br /><asp:Label ID="Label11" runat="server" Text="Job Title" />
<asp:DropDownList ID="cboJobTitleID" runat="server" />
<br /><asp:Label ID="Label2" runat="server" Text="Contract Type" />
<asp:DropDownList ID="cboContractTypeID" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="cboContractTypeID" Text="*" />
<br /><asp:Label ID="Label3" runat="server" Text="Business" />
<asp:DropDownList ID="cboBusinessID" runat="server" />
<br /><asp:Label ID="Label9" runat="server" Text="Profession Type" />
<asp:DropDownList ID="cboProfessionTypeID" runat="server" />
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
<br /><asp:Label ID="Label10" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitleID" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdBusinessID" runat="server" TargetControlID="cboBusinessID" Category="Business" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownBusiness" />
<ajaxToolkit:CascadingDropDown ID="ccdContractTypeID" runat="server" TargetControlID="cboContractTypeID" Category="ContractType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownContractType" />
<ajaxToolkit:CascadingDropDown ID="ccdProfessionTypeID" runat="server" TargetControlID="cboProfessionTypeID" Category="ProfessionType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownProfessionType" />
<input type="hidden" id="txtHideID" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<input type="hidden" id="txtHideEmpID" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" />
</asp:Content>
