namespace HRMCore.SELNERIO
{
    public partial class Course
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtCourseID;
        protected global::System.Web.UI.WebControls.DropDownList cboCourseTypeID;
        protected global::System.Web.UI.WebControls.TextBox txtCourseName;
        protected global::System.Web.UI.WebControls.TextBox txtContentRemark;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.TextBox txtRank;
        protected global::System.Web.UI.WebControls.DropDownList cboUsed;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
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
