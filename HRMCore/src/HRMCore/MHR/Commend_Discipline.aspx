<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Commend_Discipline" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<br /><asp:Label ID="Label11" runat="server" Text="Commend and Discipline" />
<asp:Label ID="LblError" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Reward Form" />
<asp:DropDownList ID="cboRewardFormID" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator9" runat="server" ControlToValidate="cboRewardFormID" Text="*" />
<br /><asp:Label ID="Label2" runat="server" Text="Appellation" />
<asp:DropDownList ID="cboAppellationID" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="cboAppellationID" Text="*" />
<br /><asp:Label ID="Label1" runat="server" Text="Decide No" />
<asp:TextBox ID="txtDecideNo" runat="server" />
<br /><asp:Label ID="Label9" runat="server" Text="Money" />
<asp:TextBox ID="txtMoney" runat="server" />
<asp:DropDownList ID="cboCurencyID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="cboCurencyID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label7" runat="server" Text="Date Decide" />
<asp:TextBox ID="txtDateDecide" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtDateDecide" />
<asp:CustomValidator ID="CValid" runat="server" ControlToValidate="txtDateDecide" />
<br /><asp:Label ID="Label3" runat="server" Text="Level Unit" />
<asp:DropDownList ID="cboLevelUnit" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboLevelUnit" Text="*" />
<br /><asp:Label ID="Label8" runat="server" Text="Company Salary" />
<asp:DropDownList ID="cboCompanySalary" runat="server" />
<asp:CheckBox ID="CBSalary" runat="server" Text="Paid by the company" />
<br /><asp:Label ID="Label10" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<asp:TextBox ID="txtReason" runat="server" />
<ajaxToolkit:CascadingDropDown ID="ccdRewardFormID" runat="server" TargetControlID="cboRewardFormID" Category="RewardForm" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownRewardForm" />
<ajaxToolkit:CascadingDropDown ID="ccdAppellationID" runat="server" TargetControlID="cboAppellationID" Category="Appellation" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownAppellation" />
<ajaxToolkit:CascadingDropDown ID="ccdlevelUnit" runat="server" TargetControlID="cboLevelUnit" Category="levelUnit" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownlevelUnit" />
<ajaxToolkit:CascadingDropDown ID="ccdCurencyID" runat="server" TargetControlID="cboCurencyID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<input type="hidden" id="txtHideID" runat="server" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<asp:DataGrid ID="dtgList" runat="server" />
</asp:Content>
