namespace HRMCore.SELNERIO
{
    public partial class Skill2
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillA;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillB;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillC;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.DropDownList cboSkillD;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Button cmdSearch;
        protected global::System.Web.UI.WebControls.Button btnBindata;
        protected global::System.Web.UI.WebControls.Button btnExport;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillA;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillB;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillC;
        protected global::AjaxControlToolkit.CascadingDropDown ccdSkillD;
        protected global::System.Web.UI.WebControls.Literal ltlAlert;
    }
}
