<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Diploma" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<br /><asp:Label ID="Label1" runat="server" Text="Employee Diploma" />
<input type="hidden" id="hidEmployeeDiplomaID" runat="server" />
<input type="hidden" id="hidEmployeeID" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<asp:Label ID="lbError" runat="server" />
<br /><asp:Label ID="Label17" runat="server" Text="Main" />
<asp:CheckBox ID="chkMain" runat="server" Text="Main" />
<br /><asp:Label ID="Label2" runat="server" Text="Form Type" />
<asp:DropDownList ID="cboFormTypeID" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Level" />
<asp:DropDownList ID="cboLevel" runat="server" />
<br /><asp:Label ID="Label3" runat="server" Text="Start Year" />
<asp:TextBox ID="txtStartYear" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtStartYear" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txtStartYear" Type="Integer" MinimumValue="1900" MaximumValue="2100" Text="*" />
<br /><asp:Label ID="Label5" runat="server" Text="End Year" />
<asp:TextBox ID="txtEndYear" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtEndYear" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtEndYear" Type="Integer" MinimumValue="1900" MaximumValue="2100" Text="*" />
<br /><asp:Label ID="Label8" runat="server" Text="Skill" />
<asp:DropDownList ID="cboSkill" runat="server" />
<br /><asp:Label ID="Label7" runat="server" Text="Ranking" />
<asp:DropDownList ID="cboRanking" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Graduated Place" />
<asp:DropDownList ID="cboGraduatedPlace" runat="server" />
<br /><asp:Label ID="Label9" runat="server" Text="Fee" />
<asp:TextBox ID="txtFee" runat="server" />
<asp:DropDownList ID="cboCurencyID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="cboCurencyID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="cboCurencyID" Operator="DataTypeCheck" Type="Double" Text="*" />
<br /><asp:Label ID="Label10" runat="server" Text="National" />
<asp:DropDownList ID="cboNationalID" runat="server" />
<br /><asp:Label ID="Label14" runat="server" Text="Fee Other" />
<asp:TextBox ID="txtFeeOther" runat="server" />
<asp:DropDownList ID="cboCurency1ID" runat="server" />
<asp:RegularExpressionValidator ID="Regularexpressionvalidator4" runat="server" ControlToValidate="cboCurency1ID" ValidationExpression="\d+([.,]\d+)?" Text="*" />
<br /><asp:Label ID="Label12" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<ajaxToolkit:CascadingDropDown ID="ccdCurencyID" runat="server" TargetControlID="cboCurencyID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdCurency1ID" runat="server" TargetControlID="cboCurency1ID" Category="Curency" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCurency" />
<ajaxToolkit:CascadingDropDown ID="ccdFormTypeID" runat="server" TargetControlID="cboFormTypeID" Category="FormType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownFormType" />
<ajaxToolkit:CascadingDropDown ID="ccdNational" runat="server" TargetControlID="cboNationalID" Category="National" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownNational" />
<ajaxToolkit:CascadingDropDown ID="ccdLevel" runat="server" TargetControlID="cboLevel" Category="level" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownlevel" />
<ajaxToolkit:CascadingDropDown ID="ccdSkill" runat="server" TargetControlID="cboSkill" Category="Skill" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownSkill" />
<ajaxToolkit:CascadingDropDown ID="ccdRanking" runat="server" TargetControlID="cboRanking" Category="Ranking" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownRanking" />
<ajaxToolkit:CascadingDropDown ID="ccdGraduatedPlace" runat="server" TargetControlID="cboGraduatedPlace" Category="GraduatedPlace" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownGraduatedPlace" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<br /><asp:Label ID="Label13" runat="server" Text="Diploma" />
<asp:Label ID="lbErrorDel" runat="server" />
<asp:DataGrid ID="dtgList" runat="server" />
</asp:Content>
