namespace HRMCore.SELNERIO
{
    public partial class ChecklistTemplate
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtCheckListTempID;
        protected global::System.Web.UI.WebControls.TextBox txtSkillID;
        protected global::System.Web.UI.WebControls.TextBox txtListCate2;
        protected global::System.Web.UI.WebControls.TextBox txtListCate3;
        protected global::System.Web.UI.WebControls.TextBox txtListCate4;
        protected global::System.Web.UI.WebControls.TextBox txtListCate5;
        protected global::System.Web.UI.WebControls.Label lblSkill;
        protected global::System.Web.UI.WebControls.TextBox txtCheckListTitle;
        protected global::System.Web.UI.WebControls.TextBox txtCheckListDate;
        protected global::System.Web.UI.WebControls.DropDownList cboStatus;
        protected global::System.Web.UI.WebControls.DropDownList cboChecklistCateGroup;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList cboCate2;
        protected global::System.Web.UI.WebControls.Button btnAdd2;
        protected global::System.Web.UI.WebControls.Button btnRemove2;
        protected global::System.Web.UI.WebControls.CheckBoxList lstCate2;
        protected global::System.Web.UI.WebControls.DropDownList cboCate3;
        protected global::System.Web.UI.WebControls.Button btnAdd3;
        protected global::System.Web.UI.WebControls.Button btnRemove3;
        protected global::System.Web.UI.WebControls.CheckBoxList lstCate3;
        protected global::System.Web.UI.WebControls.DropDownList cboCate4;
        protected global::System.Web.UI.WebControls.Button btnAdd4;
        protected global::System.Web.UI.WebControls.Button btnRemove4;
        protected global::System.Web.UI.WebControls.CheckBoxList lstCate4;
        protected global::System.Web.UI.WebControls.DropDownList cboCate5;
        protected global::System.Web.UI.WebControls.Button btnAdd5;
        protected global::System.Web.UI.WebControls.Button btnRemove5;
        protected global::System.Web.UI.WebControls.CheckBoxList lstCate5;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnBack;
    }
}
