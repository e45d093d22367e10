<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="MHR_Tranfer" %>
<%@ Register TagPrefix="uc" TagName="ucEmpHeader" Src="~/Include/ucEmpHeader.ascx" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<fw:PageLinks ID="PageLinks" runat="server" />
<asp:Label ID="Label2" runat="server" Text="Transfers and appointments" />
<asp:Label ID="LblError" runat="server" />
<uc:ucEmpHeader ID="UcEmpHeader1" runat="server" />
<div style="display:none">
<asp:TextBox ID="txtLSCompanyIDOld" runat="server" /><asp:TextBox ID="txtLSDeptIDOld" runat="server" /><asp:TextBox ID="txtLSGroupIDOld" runat="server" />
<asp:TextBox ID="txtPositionIDOld" runat="server" /><asp:TextBox ID="txtJobTitleIDOld" runat="server" /><asp:TextBox ID="txtWorkingRecordID" runat="server" />
</div>
<input type="hidden" id="txtHideID" runat="server" />
<input type="hidden" id="txtHideEmpID" runat="server" />
<table>
<tr><th></th><th>From</th><th>To</th></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Company" /></td><td><asp:Label ID="lblCompanyData" runat="server" /></td>
    <td><asp:Label ID="Label8" runat="server" Text="" /><asp:DropDownList ID="cboLSCompanyID" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator5" runat="server" ControlToValidate="cboLSCompanyID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Department" /></td><td><asp:Label ID="lblFromDepartmentData" runat="server" /></td>
    <td><asp:Label ID="Label11" runat="server" Text="" /><asp:DropDownList ID="cboLSDeptID" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator4" runat="server" ControlToValidate="cboLSDeptID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label17" runat="server" Text="Section" /></td><td><asp:Label ID="lblFromGroupNameData" runat="server" /></td>
    <td><asp:Label ID="Label19" runat="server" Text="" /><asp:DropDownList ID="cboLSGroupID" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Position" /></td><td><asp:Label ID="lblFromPositionData" runat="server" /></td>
    <td><asp:Label ID="Label9" runat="server" Text="" /><asp:DropDownList ID="cboPositionID" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator3" runat="server" ControlToValidate="cboPositionID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label3" runat="server" Text="Job title" /></td><td><asp:Label ID="lblFromJobTitle" runat="server" /></td>
    <td><asp:Label ID="Label12" runat="server" Text="" /><asp:DropDownList ID="cboJobTitleID" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator2" runat="server" ControlToValidate="cboJobTitleID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label14" runat="server" Text="Change" /></td><td colspan="2"><asp:DropDownList ID="cboStatusChangeID" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator6" runat="server" ControlToValidate="cboStatusChangeID" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label13" runat="server" Text="Decision no." /></td><td colspan="2"><asp:TextBox ID="txtDecisionNo" runat="server" /><asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDecisionNo" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label4" runat="server" Text="From date" /></td><td colspan="2"><asp:TextBox ID="txtFromDate" runat="server" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="txtFromDate" />
    <asp:CustomValidator ID="CVdFromDate" runat="server" ControlToValidate="txtFromDate" />
    <asp:RequiredFieldValidator ID="Requiredfieldvalidator9" runat="server" ControlToValidate="txtFromDate" Text="*" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="To date" /></td><td colspan="2"><asp:TextBox ID="txtToDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label16" runat="server" Text="Decision type" /></td><td colspan="2"><asp:DropDownList ID="cboDecisionType" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label15" runat="server" Text="Level" /></td><td colspan="2"><asp:DropDownList ID="cbolevelUnit" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label10" runat="server" Text="Note" /></td><td colspan="2"><asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
    <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="At most 1000 characters" /></td></tr>
</table>
<asp:Button ID="cmdSave" runat="server" Text="Save" OnClick="cmdSave_Click" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" OnClick="cmdDelete_Click" CausesValidation="false" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" OnClick="cmdAddNew_Click" CausesValidation="false" />
<asp:DataGrid ID="dtgList" runat="server" AutoGenerateColumns="false" OnItemCommand="dtgList_ItemCommand">
  <Columns>
    <asp:BoundColumn DataField="WorkingRecordID" HeaderText="ID" />
    <asp:BoundColumn DataField="Editable" HeaderText="Editable" />
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn><ItemTemplate><asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="DecisionNo" HeaderText="Decision no." />
    <asp:BoundColumn DataField="FromDate" HeaderText="From" />
    <asp:BoundColumn DataField="ToDate" HeaderText="To" />
    <asp:BoundColumn DataField="Company" HeaderText="Company" />
    <asp:BoundColumn DataField="Department" HeaderText="Department" />
    <asp:BoundColumn DataField="GroupName" HeaderText="Section" />
    <asp:BoundColumn DataField="Position" HeaderText="Position" />
    <asp:BoundColumn DataField="JobTitle" HeaderText="Job title" />
    <asp:BoundColumn DataField="Note" HeaderText="Note" />
  </Columns>
</asp:DataGrid>
<ajaxToolkit:CascadingDropDown ID="ccdCompanyID" runat="server" TargetControlID="cboLSCompanyID" Category="Company" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDropDownCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdDeptID" runat="server" TargetControlID="cboLSDeptID" ParentControlID="cboLSCompanyID" Category="Dept" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetDeptForCompany" />
<ajaxToolkit:CascadingDropDown ID="ccdGroupID" runat="server" TargetControlID="cboLSGroupID" ParentControlID="cboLSDeptID" Category="Section" ServicePath="~/WebService/CompanyService.asmx" ServiceMethod="GetSectionForDept" />
<ajaxToolkit:CascadingDropDown ID="ccdPositionID" runat="server" TargetControlID="cboPositionID" Category="Position" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownPosition" />
<ajaxToolkit:CascadingDropDown ID="ccdJobTitleID" runat="server" TargetControlID="cboJobTitleID" Category="JobTitle" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownJobTitle" />
<ajaxToolkit:CascadingDropDown ID="ccdDecisionType" runat="server" TargetControlID="cboDecisionType" Category="DecisionType" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownDecisionType" />
<ajaxToolkit:CascadingDropDown ID="ccdlevelUnit" runat="server" TargetControlID="cbolevelUnit" Category="levelUnit" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownlevelUnit" />
<ajaxToolkit:CascadingDropDown ID="ccdStatusChangeID" runat="server" TargetControlID="cboStatusChangeID" Category="StatusChange" ServicePath="~/ComboService.asmx" ServiceMethod="GetDropDownStatusChange" />
</asp:Content>
