/*
 * Employee search user control whose first-load setup selects status "1" in the status cascading
 * list and gives the company, department, section, position and status lists the same prompt text,
 * gText entry "0002". loadCombo is called first and has no body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ComponentArt.Web.UI;
using Framework.Class;
using Framework.Com;
using Framework.Controls;
using HRMCore.Class;
using ComponentArt;
using HRMCore.Com;


public partial class Include_ucEmpSearch : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            loadCombo();

            // The status default is applied only on first load; later postbacks keep the user's
            // choice.
            ccdStatus.SelectedValue = "1";
            ccdCompanyID.PromptText = gText.GetText("0002");
            ccdDeptID.PromptText = gText.GetText("0002");
            ccdSectionID.PromptText = gText.GetText("0002");
            ccdPositionID.PromptText = gText.GetText("0002");
            ccdStatus.PromptText = gText.GetText("0002");
        }
    }

    private void loadCombo()
    {        
    }
}
