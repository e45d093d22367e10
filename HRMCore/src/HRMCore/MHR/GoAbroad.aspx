<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_GoAbroad" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Go Abroad" />
<asp:Label ID="LblError" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Start Date" />
<asp:TextBox ID="txtStartDate" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtStartDate" Text="*" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtStartDate" />
<asp:CustomValidator ID="Customvalidator1" runat="server" ControlToValidate="txtStartDate" />
<br /><asp:Label ID="Label11" runat="server" Text="End Date" />
<asp:TextBox ID="txtEndDate" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtEndDate" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txtEndDate" />
<br /><asp:Label ID="Label7" runat="server" Text="Date Number" />
<asp:TextBox ID="txtDateNumber" runat="server" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtDateNumber" Type="Integer" MinimumValue="0" MaximumValue="100000" Text="*" />
<br /><asp:Label ID="Label3" runat="server" Text="To Nation" />
<asp:DropDownList ID="cboToNationID" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboToNationID" Text="*" />
<br /><asp:Label ID="Label9" runat="server" Text="Money" />
<asp:TextBox ID="txtMoney" runat="server" />
<asp:DropDownList ID="cboCurencyID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="cboCurencyID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label1" runat="server" Text="Go Abroad Type" />
<asp:DropDownList ID="cboGoAbroadTypeID" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="cboGoAbroadTypeID" Text="*" />
<br /><asp:Label ID="Label2" runat="server" Text="Other Money" />
<asp:TextBox ID="txtOtherMoney" runat="server" />
<asp:DropDownList ID="cboCurency1ID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="cboCurency1ID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label8" runat="server" Text="Company Salary" />
<asp:DropDownList ID="cboCompanySalary" runat="server" />
<asp:CheckBox ID="CBSalary" runat="server" Text="Paid by the company" />
<br /><asp:Label ID="Label10" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<ajaxToolkit:CascadingDropDown ID="ccdCurencyID" runat="server" TargetControlID="cboCurencyID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdCurency1ID" runat="server" TargetControlID="cboCurency1ID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdoToNationID" runat="server" TargetControlID="cboToNationID" Category="National" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownNational" />
<ajaxToolkit:CascadingDropDown ID="ccdGoAbroadTypeID" runat="server" TargetControlID="cboGoAbroadTypeID" Category="GoAbroadType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownGoAbroadType" />
<input type="hidden" id="txtHideID" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<input type="hidden" id="txtHideEmpID" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" />
</asp:Content>
