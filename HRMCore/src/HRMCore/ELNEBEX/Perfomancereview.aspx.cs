/*
 * Lists performance reviews found by a stored procedure from the search filters, and lets the user
 * pick a manager for each row, save those choices and mail each chosen manager links to their
 * reviews. bindDataGrid runs the "GetData" query, sorts and pages the result into dtgList, then
 * fills every shown row's manager list from one "GetListLm" result and sets its status label.
 * Saving and mailing both read dtgList.Items, so they only act on the rows of the current page.
 * The sort expression lives in the grid's "SortExpression" attribute, which the sort, header and
 * bind handlers all read or write.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HRMCore.Com;
using Framework.Com;
using System.Data.SqlClient;
using System.Data.OleDb;


using Framework.Com.SMTP;


namespace HRMCore.ELNEBEX
{
    public partial class Perfomancereview : Framework.Class.PageCom
    {
        ArrayList arrSelected = new ArrayList();
        /// <summary>
        /// Sorting helper shared by bindDataGrid, the header item handler and the sort handler.
        /// </summary>
        Framework.Class.GridSort cl = new Framework.Class.GridSort();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, so the AjaxPro registration is repeated
            // each time.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(DocumentList));

            if (!Page.IsPostBack)
            {
                // On first load only, the year cascading list defaults to the four-digit current
                // year.
                ccdYear.SelectedValue = DateTime.Today.ToString("yyyy").ToString();  
                string Value = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();

                // Starts with no sort expression, and the grid is bound to an empty table, so the
                // page shows no rows until a search runs.
                dtgList.Attributes.Add("SortExpression", "");
                DataTable dtbl = new DataTable();
                dtgList.DataSource = dtbl;
                dtgList.DataBind();
            }

            // Checked on every request: role 2 keeps the save and mail buttons, while role 3 or
            // higher hides them.
            if (this.UserRoles >= 3)
            {
                cmdSave.Visible = false;
                cmdMail.Visible = false;
            }
        }

        #region Private Function
        /// <summary>
        /// A true argument starts a new search on the first page; false keeps the current page
        /// index, which is used when paging and sorting.
        /// </summary>
        private void bindDataGrid(bool bln)
        {
            try
            {
                DataTable dtbl;
                if (bln)
                {
                    dtgList.CurrentPageIndex = 0;
                }

                using (SqlCommand cmd = new SqlCommand("[spfrmASS_Perfomance]"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetData");
                    cmd.Parameters.AddWithValue("@Year", cboYear.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@EmployeeCode", txtEmpID.Text.Trim());
                    cmd.Parameters.AddWithValue("@CompanyID", cboCompanyID.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@DeptID", cboDeptID.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@SectionID", cboSectionID.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@AreaID", cboAreaID.SelectedValue.ToString());

                    cmd.Parameters.AddWithValue("@No", cboNo.SelectedValue.ToString());
                    cmd.Parameters.AddWithValue("@FullName", txtEmpName.Text.Trim());
                    cmd.Parameters.AddWithValue("@Date", txtDate.Text.Trim());
                    // Besides the filters, the logged-in user's employee ID and user ID are passed
                    // to the query.
                    cmd.Parameters.AddWithValue("@LineMgrEmpID", Mession.GlbEmpIDUserID);                    
                    cmd.Parameters.AddWithValue("@UserID", Mession.GlbUserID);
                    dtbl = clsCommon.GetData(cmd);

                }
                // The page size comes from ColumnList1, and the total it is given is the unpaged
                // row count.
                dtgList.PageSize = ColumnList1.iPageRows;
                ColumnList1.iTotalRows = dtbl.Rows.Count;

                // Binds the table in the current sort order; afterwards dtgList.Items holds only
                // the current page, so the loop below fills only those rows.
                cl.DisplaySortedData(dtbl, dtgList, dtgList.Attributes["SortExpression"]);

                DataTable dtbl3 = new DataTable();
                // Fetched once per bind and then loaded into the dropdown of every shown row.
                dtbl3 = clsDB.GetData("spfrmASS_Perfomance @Activity ='GetListLm'");

                for (int i = 0; i < dtgList.Items.Count; i++ )
                {
                    DropDownList cbo = (DropDownList)dtgList.Items[i].FindControl("cboListUser");
                    cbo.Items.Clear();
                    clsCommon.LoadDropDownListControl(cbo, dtbl3, "EmployeeID", "FullName", true);
                    String Value = dtgList.Items[i].Cells[4].Text.Trim();
                    // Cell 4 holds the line manager already stored for the review, so the list
                    // opens on the saved value (none stored, or not in the list: the empty item).
                    if (cbo.Items.FindByValue(Value) != null) cbo.SelectedValue = Value;

                    Label lblStatus = (Label)dtgList.Items[i].FindControl("lblStatus");

                    // Cell 5 holds a boolean shown as text, and only "True" counts as complete;
                    // any other text, empty included, shows "Edit ... ".
                    if (dtgList.Items[i].Cells[5].Text.Trim() == "True")
                        lblStatus.Text = "Complete";
                    else
                        lblStatus.Text = "Edit ... ";

                }


                // These column indexes follow the grid's column order in markup, so reordering
                // columns there changes what is shown. Roles below 3 only hide column 16, and
                // columns 11 to 13 keep their markup visibility.
                if (this.UserRoles > 2)
                {
                    dtgList.Columns[11].Visible = true;
                    dtgList.Columns[12].Visible = true;
                    dtgList.Columns[13].Visible = true;
                    dtgList.Columns[16].Visible = true;
                }
                else
                {
                    dtgList.Columns[16].Visible = false;
                }

            }
            catch (Exception ex)
            {
                // Any error is shown in the message box, and the grid may be left partly filled.
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Other, ex.Message, true);
            }
        }

        /// <summary>
        /// Clears every control and the four cascading selections, then runs the query again from
        /// page one with the cleared filters; when blnIsAll is true the message label is also
        /// cleared.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            ccdCompanyID.SelectedValue = "";
            ccdDeptID.SelectedValue = "";
            ccdSectionID.SelectedValue = "";
            ccdAreaID.SelectedValue = "";

            txtEmpID.Text = "";
            txtEmpName.Text = "";
            txtDate.Text = "";

            bindDataGrid(true);
            if (blnIsAll)
                lblMessage.Text = "";

        }
        #endregion

        #region Event
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Hides the previous message before the new results are shown.
            clsUtil.HideMsgBox(this);
            bindDataGrid(true);
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }

        /// <summary>
        /// Saves the manager chosen on each row of the current page, one call per row, and stops at
        /// the first error message; rows before that one stay saved.
        /// </summary>
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                DropDownList cbo=new DropDownList();
                string ErrMsg = "";
                for (int i = 0; i < dtgList.Items.Count; i++)
                {
                    String AssID = dtgList.Items[i].Cells[0].Text.ToString().Trim();
                    String Empid = dtgList.Items[i].Cells[3].Text.ToString().Trim();
                    cbo=(DropDownList)dtgList.Items[i].FindControl("cboListUser");
                    
                    // Parameter names and values are each joined with "$" in matching order, for
                    // example AssID 12, employee E01 and manager M05 give "12$E01$M05".
                    ErrMsg = clsDB.sImpactDB("SaveLm", "spfrmASS_Perfomance", "@AssID$@EmployeeID$@LineMgrEmpID",
                        AssID + "$"+ Empid + "$" + cbo.SelectedValue, this.PageUserID);
                    if (ErrMsg != "")
                    {
                        clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Other, ErrMsg, true);
                        return;
                    }
                }
                // The success message only appears once every row has saved without an error.
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Inserted, null, false);
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Other, ex.Message, true);
            }
        }

       

        protected void cmdBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("AssessmentManagement.aspx");
        }

        /// <summary>
        /// Sends one mail per distinct manager chosen on the checked rows, and each mail lists a
        /// numbered link for each of that manager's checked reviews.
        /// </summary>
        protected void cmdMail_Click(object sender, EventArgs e)
        {
            try
            {

                string FromEMail = "";
                string ToEMail = "";
                string MailSubject = "Northwind Training Management System";
                string MailBody = "";
                bool MailFailed = false;

                // The base for each link is the current request's scheme and host, then the
                // application path, then "/MASS/".
                string filepath = Request.Url.GetLeftPart(UriPartial.Authority) + Framework.Com.clsCommon.GetMyApplicationPath() + "/MASS/";
               

                DataTable dtbl = new DataTable();

                // The sender address is the first column of the first row found for the logged-in
                // user's employee ID, and stays empty if no row comes back.
                using (SqlCommand cmd = new SqlCommand("spfrmASS_Perfomance"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetMailByEmpID");
                    cmd.Parameters.AddWithValue("@EmployeeID", Mession.GlbEmpIDUserID);
                    
                    dtbl = clsCommon.GetData(cmd);

                    if (dtbl.Rows.Count > 0)
                        FromEMail = dtbl.Rows[0][0].ToString();
                }

                // Collects distinct manager IDs from the checked rows that have a manager
                // selected; for example, checked rows with M1, M2 and M1 give {M1, M2}, so two
                // mails are sent.
                ArrayList arr = new ArrayList();

                for (int j = 0; j < dtgList.Items.Count;j++)
                {
                    CheckBox chk = (CheckBox)dtgList.Items[j].FindControl("chkSelect");
                    DropDownList cbo = (DropDownList)dtgList.Items[j].FindControl("cboListUser");
                    if (chk.Checked && cbo.SelectedValue != "")
                    {
                        if (!arr.Contains(cbo.SelectedValue))
                            arr.Add(cbo.SelectedValue);
                    }
                }

                for (int i = 0; i < arr.Count;i++ )
                {
                    

                    using (SqlCommand cmd = new SqlCommand("spfrmASS_Perfomance"))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetMailByEmpID");
                        cmd.Parameters.AddWithValue("@EmployeeID", arr[i].ToString());
                        dtbl = clsCommon.GetData(cmd);

                        // If the manager has no address row the recipient is empty, but the mail
                        // is still attempted.
                        ToEMail = dtbl.Rows.Count > 0 ? dtbl.Rows[0][0].ToString() : "";
                    }

                    String MailBody1 = "";
                    // Link numbering starts again at 1 in each manager's mail.
                    int LinkNo = 1;
                    for (int j = 0; j < dtgList.Items.Count; j++)
                    {
                        CheckBox chk = (CheckBox)dtgList.Items[j].FindControl("chkSelect");
                        if (chk.Checked)
                        {
                            string AssID = dtgList.Items[j].Cells[0].Text.Trim();
                            String Empid = dtgList.Items[j].Cells[3].Text.Trim();
                            DropDownList cbo = (DropDownList)dtgList.Items[j].FindControl("cboListUser");
                            // Only the checked rows whose selected manager is the current one are
                            // added, so each row's link goes into exactly one mail.
                            if (cbo.SelectedValue == arr[i].ToString())
                            {
                                // The review ID and employee code are joined with "&" and
                                // encrypted, and the result is passed to the target page as its
                                // Value parameter.
                                string EncryptKey = FPTToolWeb.Encrypt.Encryption.Encrypt(AssID+"&"+Empid);
                                // Each link ends with "</br>", for example two rows give "Link 1 :
                                // ...</br>Link 2 : ...</br>".
                                MailBody1 = MailBody1 + "Link " + LinkNo.ToString() + " : " + filepath + "EmpSkillProfile_Online.aspx?Value=" + EncryptKey + "</br>";
                                LinkNo = LinkNo + 1;
                            }
                        }
                    }

                    MailBody = MailBody1;

                    Mailer mailer = new Mailer();

                    bool flag;
                    // No CC or BCC addresses are given, and the SMTP user, password and server
                    // come from configuration.
                    flag = mailer.SendMail(FromEMail, ToEMail, "", "", MailSubject, MailBody,
                        Framework.Com.Config.SMTPUser,
                        Framework.Com.Config.SMTPPass,
                        Framework.Com.Config.SMTPServer);

                    // A failed mail stays reported, even when a later manager's mail goes out.
                    if (!flag)
                    {
                        MailFailed = true;
                        clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Other, "Send mail error. Check SMTP again.", true);
                    }
                    else if (!MailFailed)
                        lblMessage.Text = "Send mail OK";



                   
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this.Page, clsSysParam.Msg.Other, ex.Message, true);
            }
        }


        /// <summary>
        /// For the "SkilProfile" command, the employee code read from cell 3 is stored in
        /// Mession.SearchEmpID, and the year and number from cells 1 and 2 go in the query string.
        /// </summary>
        protected void dtgList_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                if (e.CommandName == "SkilProfile")
                {

                    string Year = e.Item.Cells[1].Text.Trim();
                    string No = e.Item.Cells[2].Text.Trim();
                    string EmployeeCode = e.Item.Cells[3].Text.Trim();

                    Mession.SearchEmpID = EmployeeCode;
                    Response.Redirect("EmpSkillprofile.aspx?Year=" + Year + "&No=" + No);
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps the new page index (bind with false) and the current sort expression.
        /// </summary>
        protected void dtgList_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            dtgList.CurrentPageIndex = e.NewPageIndex;
            bindDataGrid(false);
        }
        protected void dtgList_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            // The sort arrow is drawn only on the header, and only when a sort expression is set.
            if (e.Item.ItemType == ListItemType.Header)
            {
                if (dtgList.Attributes["SortExpression"] != string.Empty)
                    cl.DisplaySortOrderImages(dtgList.Attributes["SortExpression"], e.Item);
            }

        }
        protected void dtgList_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // The new expression is stored on the grid before rebinding, so the bind and the
            // header handler both see it, and the current page index is kept.
            dtgList.Attributes["SortExpression"] = cl.GetSortExpression(dtgList, e);
            bindDataGrid(false);
        }

        #endregion
    }

}
