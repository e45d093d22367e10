/*
 * Page deriving from PageCom that adds only an empty Page_Load handler.
 */
using System;
using System.Data.SqlClient;
using Framework.Com;
using Framework.Class;
using HRMCore.Com;

    public partial class MSYS_SetRPBranchsToUser : PageCom
    {

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
       
    }
