namespace HRMCore.SELNERIO
{
    public partial class AccountCode
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.TextBox txtAccountCodeID;
        protected global::System.Web.UI.WebControls.DropDownList cboCompanyID;
        protected global::System.Web.UI.WebControls.DropDownList cboDeptID;
        protected global::System.Web.UI.WebControls.TextBox txtCompCode;
        protected global::System.Web.UI.WebControls.TextBox txtACode;
        protected global::System.Web.UI.WebControls.TextBox txtBCode;
        protected global::System.Web.UI.WebControls.TextBox txtTRCode;
        protected global::System.Web.UI.WebControls.DropDownList cboIsCourseFee;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.DropDownList cboUsed;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd1;
        protected global::AjaxControlToolkit.CascadingDropDown ccd2;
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
