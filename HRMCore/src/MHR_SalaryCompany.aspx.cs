/*
 * Page whose load handler is empty, adding nothing to PageCom.
 */
using System;
using Framework.Com;
using System.Web.UI.WebControls;
using Framework.Class;

public class MHR_SalaryCompany : PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}
