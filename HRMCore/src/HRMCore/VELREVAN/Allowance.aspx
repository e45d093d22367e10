<%@ Page Language="C#" MasterPageFile="~/MasterPageHRP.master" Inherits="VELREVAN_Allowance" %>
<asp:Content ContentPlaceHolderID="CPH" runat="server">
<br /><asp:Label ID="Label14" runat="server" Text="Allowance" />
<asp:Label ID="LblError" runat="server" />
<br /><asp:Label ID="Label5" runat="server" Text="Name" />
<asp:Label ID="LblName" runat="server" />
<br /><asp:Label ID="Label2" runat="server" Text="Code" />
<asp:Label ID="LblCode" runat="server" />
<br /><asp:Label ID="Label6" runat="server" Text="Kind" />
<asp:DropDownList ID="cboKind" runat="server" />
<br /><asp:Label ID="lblSenior" runat="server" Text="Senior" />
<asp:TextBox ID="txtSenior" runat="server" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtSenior" Type="Integer" MinimumValue="0" MaximumValue="100000" Text="*" />
<br /><asp:Label ID="Label1" runat="server" Text="Money" />
<asp:Label ID="LblMoney" runat="server" />
<br /><asp:Label ID="Label4" runat="server" Text="Start Date" />
<asp:TextBox ID="txtStartDate" runat="server" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="txtStartDate" />
<br /><asp:Label ID="Label7" runat="server" Text="End Date" />
<asp:TextBox ID="txtEndDate" runat="server" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtEndDate" />
<br /><asp:Label ID="Label10" runat="server" Text="Note" />
<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtNote" ValidationExpression="[\s\S]{0,1000}" Text="*" />
<input type="hidden" id="txtHideID" runat="server" />
<asp:Button ID="cmdAddNew" runat="server" Text="Add new" />
<asp:Button ID="cmdSave" runat="server" Text="Save" />
<asp:Button ID="cmdDelete" runat="server" Text="Delete" />
<input type="hidden" id="txtHideEmpID" runat="server" />
<asp:DataGrid ID="DGdAllowance" runat="server" />
</asp:Content>
