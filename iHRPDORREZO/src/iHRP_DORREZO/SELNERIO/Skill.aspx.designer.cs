namespace iHRP_DORREZO.SELNERIO
{
    public partial class Skill
    {
        protected global::Framework.Controls.PageLinks PageLinks;
        protected global::ComponentArt.Web.UI.TreeView TreeView1;
        protected global::HRMCore.Include.TableField_top TableField_top1;
        protected global::ComponentArt.Web.UI.CallBack CallBack1;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::System.Web.UI.WebControls.HiddenField txtSkillID;
        protected global::System.Web.UI.WebControls.HiddenField txtParentID;
        protected global::System.Web.UI.WebControls.HiddenField txtSkillLevel;
        protected global::System.Web.UI.WebControls.HiddenField txtListAreas;
        protected global::System.Web.UI.WebControls.Label lblPath;
        protected global::System.Web.UI.WebControls.TextBox txtSkillName;
        protected global::System.Web.UI.WebControls.TextBox txtRank;
        protected global::System.Web.UI.WebControls.DropDownList cboUsed;
        protected global::System.Web.UI.WebControls.Panel pnlSkillD;
        protected global::System.Web.UI.WebControls.Label lblArea;
        protected global::System.Web.UI.WebControls.DropDownList cboArea;
        protected global::System.Web.UI.WebControls.Button btnAddArea;
        protected global::System.Web.UI.WebControls.Button btnDelArea;
        protected global::System.Web.UI.WebControls.CheckBoxList lstAreas;
        protected global::System.Web.UI.WebControls.Label lblChecklist;
        protected global::System.Web.UI.WebControls.HyperLink hplChecklist;
        protected global::System.Web.UI.WebControls.Button btnAddNew;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::HRMCore.Include.TableField_bottom TableField_bottom1;
    }
}
