<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Employee" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<script type="text/javascript">
function CheckEmpCode(source, args) { args.IsValid = MHR_Employee.CheckEmpCode(args.Value, document.getElementById('ctl00_CPH_txtID').value).value !== false; }
</script>
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:TextBox ID="txtID" runat="server" style="display:none" />
<input type="hidden" id="txtHideID" runat="server" />
<input type="hidden" id="hdImageEmp" runat="server" />
<asp:Label ID="LblError" runat="server" />
<%-- Each Label's ID also names a parameter of the save (LblLastName → @LastName): the box comes first in the form so its value is the one sent. --%>
<table>
<tr><td><asp:Label ID="Label1" runat="server" Text="Employee code" /></td><td><asp:TextBox ID="txtEmployeeCode" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator8" runat="server" ControlToValidate="txtEmployeeCode" Text="*" />
  <asp:CustomValidator ID="Customvalidator2" runat="server" ControlToValidate="txtEmployeeCode" ClientValidationFunction="CheckEmpCode" Text="The code belongs to another employee" /></td>
    <td rowspan="4"><asp:Image ID="ImageEmp" runat="server" /><asp:CheckBox ID="chkDelImage" runat="server" Text="Delete photo" /></td></tr>
<tr><td><asp:Label ID="Label14" runat="server" Text="Join date" /></td><td><asp:TextBox ID="txtJoinDate" runat="server" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtJoinDate" />
  <asp:CustomValidator ID="CVdComInDate" runat="server" ControlToValidate="txtJoinDate" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator9" runat="server" ControlToValidate="txtJoinDate" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="First name" /></td><td><asp:TextBox ID="txtFirstName" runat="server" />
  <asp:RequiredFieldValidator ID="RFVFirstName" runat="server" ControlToValidate="txtFirstName" Text="*" /></td></tr>
<tr><td></td><td><asp:TextBox ID="txtlastName" runat="server" /> <asp:Label ID="LblLastName" runat="server" Text="Last name" />
  <asp:RequiredFieldValidator ID="RFVLastName" runat="server" ControlToValidate="txtlastName" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Birthday" /></td><td><asp:TextBox ID="txtBirthDay" runat="server" />
  <ajaxToolkit:CalendarExtender ID="defaultCalendarExtender" runat="server" TargetControlID="txtBirthDay" />
  <asp:RequiredFieldValidator ID="RFVBrithDay" runat="server" ControlToValidate="txtBirthDay" Text="*" />
  <asp:CustomValidator ID="CVdBrithDay" runat="server" ControlToValidate="txtBirthDay" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Sex" /></td><td><asp:RadioButton ID="OptSex" runat="server" GroupName="Sex" Text="Male" />
  <asp:RadioButton ID="OptFemale" runat="server" GroupName="Sex" Text="Female" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="Birth place" /></td><td><asp:TextBox ID="txtAddressBorn" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="ID card" /></td><td><asp:TextBox ID="txtIDCard" runat="server" />
  <asp:RequiredFieldValidator ID="RFVIDCard" runat="server" ControlToValidate="txtIDCard" Text="*" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtIDCard" ValidationExpression="\d+" Text="Digits only" />
  <asp:CustomValidator ID="CVIDCard" runat="server" ControlToValidate="txtIDCard" /></td></tr>
<tr><td></td><td><asp:TextBox ID="txtIDIssueDate" runat="server" /> <asp:Label ID="LblIDIssueDate" runat="server" Text="Issue date" />
  <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtIDIssueDate" />
  <asp:CustomValidator ID="CVIDIssueDate" runat="server" ControlToValidate="txtIDIssueDate" />
  <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtIDIssueDate" /></td></tr>
<tr><td><asp:Label ID="Label17" runat="server" Text="Issue place" /></td><td><asp:DropDownList ID="cboIssuePlaceID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Phone" /></td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Address" /></td><td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label22" runat="server" Text="Email" /></td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label19" runat="server" Text="Registered address" /></td><td><asp:TextBox ID="txtAddressPopulation" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label18" runat="server" Text="Native place" /></td><td><asp:TextBox ID="txtAddressNativePlace" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label10" runat="server" Text="Culture level" /></td><td><asp:DropDownList ID="cboCultureLevelID" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="cboCultureLevelID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label20" runat="server" Text="Nationality" /></td><td><asp:DropDownList ID="cboNationalID" runat="server" />
  <asp:RequiredFieldValidator ID="RFVNation" runat="server" ControlToValidate="cboNationalID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label12" runat="server" Text="Professional level" /></td><td><asp:DropDownList ID="cboProfessionalLevelID" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="cboProfessionalLevelID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label21" runat="server" Text="Religion" /></td><td><asp:DropDownList ID="cboReligionID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label15" runat="server" Text="Recruit type" /></td><td><asp:DropDownList ID="cboRecuitTypeID" runat="server" />
  <asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboRecuitTypeID" Text="*" /></td></tr>
<tr><td>Photo</td><td><asp:FileUpload ID="UploadFile" runat="server" />
  <asp:RegularExpressionValidator ID="RegVal" runat="server" ControlToValidate="UploadFile" ValidationExpression="^.*\.([gG][iI][fF]|[jJ][pP][eE]?[gG]|[bB][mM][pP])$" Text="Only .gif, .jpg, .jpeg, .bmp" /></td></tr>
<tr><td></td><td><asp:CheckBox ID="chkPartyMember" runat="server" Text="Party member" /> <asp:CheckBox ID="chkSoldier" runat="server" Text="Soldier" />
  <asp:CheckBox ID="chkRevolutionary" runat="server" Text="Revolutionary" /> <asp:CheckBox ID="chkWoundedSoldier" runat="server" Text="Wounded soldier" /></td></tr>
<tr><td><asp:Label ID="Label23" runat="server" Text="Note" /></td><td><asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
  <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="At most 1000 characters" /></td></tr>
</table>
</asp:Panel>
<ajaxToolkit:CascadingDropDown ID="ccdIssuePlaceID" runat="server" TargetControlID="cboIssuePlaceID" Category="Province" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownProvince" />
<ajaxToolkit:CascadingDropDown ID="ccdCultureLevelID" runat="server" TargetControlID="cboCultureLevelID" Category="CultureLevel" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownCultureLevel" />
<ajaxToolkit:CascadingDropDown ID="ccdNationalID" runat="server" TargetControlID="cboNationalID" Category="National" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownNational" />
<ajaxToolkit:CascadingDropDown ID="ccdProfessionalLevelID" runat="server" TargetControlID="cboProfessionalLevelID" Category="ProfessionalLevel" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownProfessionalLevel" />
<ajaxToolkit:CascadingDropDown ID="ccdReligionID" runat="server" TargetControlID="cboReligionID" Category="Religion" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownReligion" />
<ajaxToolkit:CascadingDropDown ID="ccdRecuitTypeID" runat="server" TargetControlID="cboRecuitTypeID" Category="RecruitType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownRecruitType" />
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdCancel" runat="server" Text="Cancel" OnClick="cmdCancel_Click" CausesValidation="false" />
</asp:Content>
