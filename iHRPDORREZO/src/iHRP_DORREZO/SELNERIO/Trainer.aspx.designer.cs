namespace iHRP_DORREZO.SELNERIO
{
    public partial class Trainer
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtTrainerID;
        protected global::System.Web.UI.WebControls.TextBox txtFromSource;
        protected global::System.Web.UI.WebControls.TextBox txtListCourses;
        protected global::System.Web.UI.WebControls.RadioButton optExternal;
        protected global::System.Web.UI.WebControls.DropDownList cboProviderID;
        protected global::System.Web.UI.WebControls.RadioButton optInternal;
        protected global::System.Web.UI.WebControls.TextBox txtInternal;
        protected global::System.Web.UI.WebControls.RadioButton optOther;
        protected global::System.Web.UI.WebControls.TextBox txtOtherName;
        protected global::System.Web.UI.WebControls.TextBox txtTrainerCode;
        protected global::System.Web.UI.WebControls.TextBox txtTrainerName;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtTelephone;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.TextBox txtRank;
        protected global::System.Web.UI.WebControls.DropDownList cboUsed;
        protected global::System.Web.UI.WebControls.DropDownList cboCourses;
        protected global::System.Web.UI.WebControls.Button btnAddCourse;
        protected global::System.Web.UI.WebControls.Button btnDelCourse;
        protected global::System.Web.UI.WebControls.CheckBoxList lstCourses;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::ComponentArt.Web.UI.Grid grdList;
        protected global::ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected global::ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected global::ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected global::ComponentArt.Web.UI.ClientTemplate SliderTemplate;
    }
}
