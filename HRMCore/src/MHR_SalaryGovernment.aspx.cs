/*
 * Code-behind with an empty load handler that adds nothing to PageCom.
 */
using System;

public class MHR_SalaryGovernment : Framework.Class.PageCom
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
