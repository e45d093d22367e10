namespace HRMCore.Include
{
    public partial class ucEmpHeader
    {
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label lblEmpCode;
        protected global::System.Web.UI.WebControls.HyperLink hplSearch;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.Label lblFullName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblJoinDate;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblDept;
        protected global::System.Web.UI.WebControls.Label lblDeptName;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.Label lblSectionName;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label lblJobTitle;
        protected global::System.Web.UI.WebControls.Label Label13;
        protected global::System.Web.UI.WebControls.Label lblPosition;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.WebControls.Label lblStatus;
    }
}
