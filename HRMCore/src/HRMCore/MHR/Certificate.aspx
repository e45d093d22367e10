<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Certificate" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<br /><asp:Label ID="lbTitle" runat="server" Text="Certificate" />
<asp:Label ID="lbError" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<br /><asp:Label ID="Label5" runat="server" Text="Form Type" />
<asp:DropDownList ID="cboFormTypeID" runat="server" />
<br /><asp:Label ID="Label3" runat="server" Text="Form Domain" />
<asp:DropDownList ID="cboFormDomainID" runat="server" />
<br /><asp:Label ID="Label8" runat="server" Text="Form Style" />
<asp:DropDownList ID="cboFormStyleID" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Field" />
<asp:DropDownList ID="cboFieldID" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="cboFieldID" Text="*" />
<br /><asp:Label ID="Label10" runat="server" Text="Certificate Code" />
<asp:TextBox ID="txtCertificateCode" runat="server" />
<br /><asp:Label ID="Label13" runat="server" Text="Fee" />
<asp:TextBox ID="txtFee" runat="server" />
<asp:DropDownList ID="cboCurencyID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="cboCurencyID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="cboCurencyID" Operator="DataTypeCheck" Type="Double" Text="*" />
<br /><asp:Label ID="Label12" runat="server" Text="Has Certificate" />
<asp:DropDownList ID="cboHasCertificate" runat="server" />
<br /><asp:Label ID="Label14" runat="server" Text="Fee Other" />
<asp:TextBox ID="txtFeeOther" runat="server" />
<asp:DropDownList ID="cboCurency1ID" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator2" runat="server" ControlToValidate="cboCurency1ID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label9" runat="server" Text="Training Location" />
<asp:DropDownList ID="cboTrainingLocationID" runat="server" />
<br /><asp:Label ID="lblNation" runat="server" Text="Nation" />
<asp:DropDownList ID="cboNation" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="cboNation" Text="*" />
<br /><asp:Label ID="Label6" runat="server" Text="Start Date" />
<asp:TextBox ID="txtStartDate" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="txtStartDate" Text="*" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtStartDate" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtStartDate" />
<br /><asp:Label ID="Label7" runat="server" Text="End Date" />
<asp:TextBox ID="txtEndDate" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="txtEndDate" Text="*" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtEndDate" />
<asp:CustomValidator ID="Customvalidator2" runat="server" ControlToValidate="txtEndDate" />
<br /><asp:Label ID="Label11" runat="server" Text="Num Day" />
<asp:TextBox ID="txtNumDay" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtNumDay" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label15" runat="server" Text="Company Salary" />
<asp:DropDownList ID="cboCompanySalary" runat="server" />
<asp:CheckBox ID="CBSalary" runat="server" Text="Paid by the company" />
<br /><asp:Label ID="lbFormField" runat="server" Text="Training Place" />
<asp:DropDownList ID="cboTrainingPlaceID" runat="server" />
<br /><asp:Label ID="Label16" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<ajaxToolkit:CascadingDropDown ID="ccdCurencyID" runat="server" TargetControlID="cboCurencyID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdCurency1ID" runat="server" TargetControlID="cboCurency1ID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdFormTypeID" runat="server" TargetControlID="cboFormTypeID" Category="FormType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownFormType" />
<ajaxToolkit:CascadingDropDown ID="ccdFormDomainID" runat="server" TargetControlID="cboFormDomainID" Category="FormDomain" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownFormDomain" />
<ajaxToolkit:CascadingDropDown ID="ccdFieldID" runat="server" TargetControlID="cboFieldID" ParentControlID="cboFormDomainID" Category="FormField" ServicePath="~/ComboService.asmx" ServiceMethod="GetFieldForFormDomain" />
<ajaxToolkit:CascadingDropDown ID="ccdFormStyleID" runat="server" TargetControlID="cboFormStyleID" Category="FormStyle" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownFormStyle" />
<ajaxToolkit:CascadingDropDown ID="ccdTrainingLocationID" runat="server" TargetControlID="cboTrainingLocationID" Category="TrainingLocation" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownTrainingLocation" />
<ajaxToolkit:CascadingDropDown ID="ccdTrainingPlaceID" runat="server" TargetControlID="cboTrainingPlaceID" Category="TrainingPlace" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownTrainingPlace" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<br /><asp:Label ID="Label2" runat="server" Text="" />
<asp:Label ID="lbErrorDel" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<br /><asp:Label ID="Label1" runat="server" Text="" />
<asp:DataGrid ID="dtgList2" runat="server" />
<input type="hidden" id="hidEmployeeID" runat="server" />
<input type="hidden" id="hidCertificateID" runat="server" />
</asp:Content>
