namespace HRMCore.SELNERIO
{
    public partial class SkillAssign
    {
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtSkillID;
        protected global::System.Web.UI.WebControls.Label lblSkill;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.DataGrid dtgListArea;
        protected global::System.Web.UI.WebControls.DataGrid dtgListCourse;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
    }
}
