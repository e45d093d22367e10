/*
 * Declares MSYS_SetUserToGoup on PageCom with an empty Page_Load handler.
 */
using System;
using System.Data.SqlClient;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;

    public partial class MSYS_SetUserToGoup : PageCom
    {

        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
