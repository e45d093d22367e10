/*
 * Shows one training request's details together with two grids, its GetDataReview rows and its
 * GetDataNextReview rows, and offers buttons to delete the latest review or all reviews. The
 * request ID comes from the RequestID request parameter. Every data read goes through
 * getTrainingRequestData, where the Activity name selects the dataset. Page_Load fills the header
 * labels, binds both grids and then sets the delete buttons by the user's role value. Each delete
 * handler reads its IDs from the last row of the review grid, calls the delete activity and
 * rebinds when it succeeds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Framework.Class;
using Framework.Com;
using HRMCore.Com;
using Framework.Controls;


namespace HRMCore.ELNEBEX
{
    public partial class TrainingRequestHistory : Framework.Class.PageComNotPer
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                string strRequestID = getRequestID();           
                doLoadData(strRequestID);
                bindDataGrid(strRequestID);
                // A role value of 4 turns the delete buttons on; any other value turns them off.
                if (base.UserRoles == 4)
                {
                     btnDelete.Enabled = true;
                    btnDeleteAll.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                    btnDeleteAll.Enabled = false;
                }
                               
            
            }
        }

        /// <summary>
        /// Returns the RequestID parameter with any literal "&amp;nbsp;" text removed, or an empty
        /// string when the parameter is absent.
        /// </summary>
        private string getRequestID()
        {
            if (Request.Params["RequestID"] != null)
            {
                return Request.Params["RequestID"].ToString().Replace("&nbsp;", "");
            }
            else
                return "";
        }

        /// <summary>
        /// Follows the same pattern for the EmployeeID parameter.
        /// </summary>
        private string getEmployeeID()
        {
            if (Request.Params["EmployeeID"] != null)
            {
                return Request.Params["EmployeeID"].ToString().Replace("&nbsp;", "");
            }
            else
                return "";
        }

        /// <summary>
        /// All reads use the same stored procedure; strActivity chooses which dataset it returns
        /// for the given request.
        /// </summary>
        private DataTable getTrainingRequestData(string strActivity, string strRequestID)
        {
            using (SqlCommand cmd = new SqlCommand("spfrmTR_TrainingRequest"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Activity", strActivity);
                cmd.Parameters.AddWithValue("@RequestID", strRequestID);
                return clsCommon.GetData(cmd);
            }
        }
       

        private void bindDataGrid(string strRequest)
        {
            try
            {

                dtgList.DataSource = getTrainingRequestData("GetDataReview", strRequest);
                dtgList.DataBind();
                if (dtgList.Items.Count > 0)
                {
                    // Cell 1 of the last row holds the review ID. A value of "0" means there is no
                    // review to remove; otherwise the delete link in that last row is made
                    // visible.
                    if (dtgList.Items[dtgList.Items.Count - 1].Cells[1].Text != "0")
                    {
                        LinkButton _pDelete = (LinkButton)dtgList.Items[dtgList.Items.Count - 1].FindControl("btnDelete");
                        _pDelete.Visible = true;
                    }
                }
                
                // When the grid has exactly one row, the page-level delete buttons are disabled.
                if (dtgList.Items.Count == 1)
                {
                    btnDelete.Enabled = false;
                    btnDeleteAll.Enabled = false;
                }
                // The next-review grid is bound even when the first grid is empty; a failure in
                // either binding produces a single message.
                dtgListNext.DataSource = getTrainingRequestData("GetDataNextReview", strRequest);
                dtgListNext.DataBind();


            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }
        }

        private void doLoadData(string strRequestID)
        {
            try
            {
                DataTable dt = getTrainingRequestData("GetDataByID", strRequestID);
                // With no data the labels are left as they were, and no message is shown.
                if ((dt == null))
                    return;
                if ((dt.Rows.Count == 0))
                    return;

                DataRow row_xPos = dt.Rows[0];
                lblEmployeeMaster.Text = row_xPos["EmployeeCode"].ToString();
                lblFullName.Text = row_xPos["FullName"].ToString();
                lblCompanyName.Text = row_xPos["CompanyName"].ToString();
                lblDeptName.Text = row_xPos["DeptName"].ToString();
                lblYear.Text = row_xPos["Year"].ToString();
                // CourseType "1" marks a standard course, and both this label and the course name
                // depend on it: "1" uses CourseName, and any other value uses OtherCourse.
                lblCourse.Text = row_xPos["CourseType"].ToString() == "1" ? "Standard" : "Other";
                lblCourseType.Text = row_xPos["CourseTypeName"].ToString();
                lblCourseName.Text = row_xPos["CourseType"].ToString() == "1" ? row_xPos["CourseName"].ToString() : row_xPos["OtherCourse"].ToString();
                lblReason.Text = row_xPos["Reason"].ToString();
                // IsTeam is compared with the text "True", which is how a boolean value prints
                // through ToString.
                lblPart.Text = row_xPos["IsTeam"].ToString() == "True" ? "Team" : "Individual";
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the same last-row review ID check as bindDataGrid. With an empty grid the
                // index is -1, and the exception that follows ends in the catch message.
                if (dtgList.Items[dtgList.Items.Count - 1].Cells[1].Text == "0")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, "There no review item for delete!", true);
                    return;
                }
               string strOut = "";
               // Names and values are passed as $-joined lists matched by position. For example,
               // "@ReviewID$@RequestID" with "12$5" targets review 12 of request 5, taken from
               // cell 1 and cell 0.
               strOut = clsDB.sImpactDB("DeleteDataReview", "spfrmTR_TrainingRequest", "@ReviewID$@RequestID", dtgList.Items[dtgList.Items.Count - 1].Cells[1].Text + "$" 
                                                        + dtgList.Items[dtgList.Items.Count - 1].Cells[0].Text, base.PageUserID);
                if (strOut != "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, strOut, true);
                    return;
                }
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.DeleteSucceeded, null, false);
                    // Rebinding reads the request ID from the request again.
                    bindDataGrid(getRequestID());
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }
        }

        protected void btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtgList.Items[dtgList.Items.Count - 1].Cells[1].Text == "0")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, "There no review item for delete!", true);
                    return;
                }
                string strOut = "";
                // Removes every review of the request, identified by the request parameter rather
                // than by a grid cell.
                strOut = clsDB.sImpactDB("DeleteAllDataReview", "spfrmTR_TrainingRequest", "@RequestID", getRequestID(), base.PageUserID);
                if (strOut != "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, strOut, true);
                    return;
                }
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.DeleteSucceeded, null, false);
                    bindDataGrid(getRequestID());
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Failed, ex.Message, true);
            }
        }
        }
}
