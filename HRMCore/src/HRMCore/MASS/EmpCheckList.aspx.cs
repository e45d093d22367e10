/*
 * Popup that shows a skill's checklist items for levels 2 to 5 and saves the skill level the
 * employee reaches. Page_Load reads the employee, skill, current value and status from the
 * request. It then binds one grid per level and ticks every item in the levels the current value
 * already covers. cmdSave_Click compares each level's total with the ChecklistPercent system
 * parameter and saves the highest level reached through spfrmASS_EmpSkillProfile. It then writes a
 * script call to ltlAlert that hands the level back to the opening window.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace HRMCore.MASS
{
    public class EmpCheckList : System.Web.UI.Page
    {
        HRMCore.Class.LS.clsAllCombo clsCombo = new HRMCore.Class.LS.clsAllCombo();
        protected Label lblJobTitle2;
        protected Label lblAreaName;
        protected Label lblFullName;
        protected Label lblChecklistTitle;
        protected Label lblJobTitle;
        protected TextBox txtValue;
        protected TextBox txtCheckListTempID;
        protected TextBox txtSkillID;
        protected TextBox txtListCate2;
        protected TextBox txtListCate3;
        protected TextBox txtListCate4;
        protected TextBox txtListCate5;
        protected DataGrid dtgList2;
        protected TextBox txtTotal2;
        protected FilteredTextBoxExtender ftxtTotal2;
        protected TextBox txtTotalRow2;
        protected DataGrid dtgList3;
        protected TextBox txtTotal3;
        protected FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected TextBox txtTotalRow3;
        protected DataGrid dtgList4;
        protected TextBox txtTotal4;
        protected FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected TextBox txtTotalRow4;
        protected DataGrid dtgList5;
        protected TextBox txtTotal5;
        protected FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected TextBox txtTotalRow5;
        protected Button cmdSave;
        protected Button cmdClose;
        protected Literal ltlAlert;

        private static string SqlQuote(string sValue)
        {
            // Wraps the value in single quotes and doubles any quote inside it. Null becomes ''.
            return "'" + (sValue ?? "").Replace("'", "''") + "'";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // EmpID, SkillID, svalue and Status must all be in the request, because ToString
                // on a missing one throws.
                string EmpID = Request.Params["EmpID"].ToString();
                string SkillID = Request.Params["SkillID"].ToString();
                string sValue = Request.Params["svalue"].ToString();
                string sStatus = Request.Params["Status"].ToString();
                
                // Kept in text boxes because loadChecklist and the title lookup read them from
                // there, so these assignments must come first.
                txtValue.Text = sValue;
                txtSkillID.Text = SkillID;
                // The save button shows only when Status is exactly "true"; the comparison is
                // case-sensitive.
                if (sStatus == "true" ) cmdSave.Visible = true;
                else cmdSave.Visible = false;

                loadChecklist();


                HRMCore.Com.clsEmpInfo objInfo = new HRMCore.Com.clsEmpInfo();
                objInfo = HRMCore.Com.clsUtil.GetEmpInfo(EmpID);

                lblFullName.Text = objInfo.FullName;
                lblJobTitle.Text = objInfo.JobTitleName;
                lblJobTitle2.Text = objInfo.JobTitleName;
                
                // The title is the CheckListTitle column of the checklist template row for this
                // SkillID.
                lblChecklistTitle.Text = Framework.Com.clsCommon.LookUpTable("select * from vLS_CheckListTemp where SkillID = " + SqlQuote(txtSkillID.Text), "CheckListTitle");
            }
        }

        /// <summary>
        /// Binds each level's items from the GetCategoryForCheklist activity into its own grid and
        /// records each row count in txtTotalRowN. Level N is fully ticked, with its total set to
        /// "100", when the current value is at least N. For example, a value of 3 ticks levels 2
        /// and 3 and leaves 4 and 5 blank.
        /// </summary>
        private void loadChecklist()
        {            
            int iValue = Framework.Com.clsCommon.SafeDataInteger(txtValue.Text);
            
            System.Data.DataTable dt2 = Framework.Com.clsDB.GetData("spfrmASS_EmpSkillProfile @Activity ='GetCategoryForCheklist', @SkillID = " + SqlQuote(txtSkillID.Text) + ",@Level = 2");
            System.Data.DataTable dt3 = Framework.Com.clsDB.GetData("spfrmASS_EmpSkillProfile @Activity ='GetCategoryForCheklist', @SkillID = " + SqlQuote(txtSkillID.Text) + ",@Level = 3");
            System.Data.DataTable dt4 = Framework.Com.clsDB.GetData("spfrmASS_EmpSkillProfile @Activity ='GetCategoryForCheklist', @SkillID = " + SqlQuote(txtSkillID.Text) + ",@Level = 4");
            System.Data.DataTable dt5 = Framework.Com.clsDB.GetData("spfrmASS_EmpSkillProfile @Activity ='GetCategoryForCheklist', @SkillID = " + SqlQuote(txtSkillID.Text) + ",@Level = 5");

            dtgList2.DataSource = dt2;
            dtgList2.DataBind();
            txtTotalRow2.Text = dt2.Rows.Count.ToString();
            if (iValue > 1)
            {
                for (int i = 0; i < dtgList2.Items.Count; i++)
                {
                    // Each item's radStatus list is set to "1". The cast assumes every grid row
                    // holds a control with that ID.
                    RadioButtonList radStatus = (RadioButtonList)dtgList2.Items[i].FindControl("radStatus");
                    radStatus.SelectedValue = "1";
                }
                txtTotal2.Text = "100";
            }


            dtgList3.DataSource = dt3;
            dtgList3.DataBind();
            txtTotalRow3.Text = dt3.Rows.Count.ToString();

            if (iValue > 2)
            {
                for (int i = 0; i < dtgList3.Items.Count; i++)
                {
                    RadioButtonList radStatus = (RadioButtonList)dtgList3.Items[i].FindControl("radStatus");
                    radStatus.SelectedValue = "1";
                }
                txtTotal3.Text = "100";
            }

            dtgList4.DataSource = dt4;
            dtgList4.DataBind();
            txtTotalRow4.Text = dt4.Rows.Count.ToString();

            if (iValue > 3)
            {
                for (int i = 0; i < dtgList4.Items.Count; i++)
                {
                    RadioButtonList radStatus = (RadioButtonList)dtgList4.Items[i].FindControl("radStatus");
                    radStatus.SelectedValue = "1";
                }
                txtTotal4.Text = "100";
            }


            dtgList5.DataSource = dt5;
            dtgList5.DataBind();
            txtTotalRow5.Text = dt5.Rows.Count.ToString();
            if (iValue > 4)
            {
                for (int i = 0; i < dtgList5.Items.Count; i++)
                {
                    RadioButtonList radStatus = (RadioButtonList)dtgList5.Items[i].FindControl("radStatus");
                    radStatus.SelectedValue = "1";
                }
                txtTotal5.Text = "100";
            }

        }

        private void BindDataGrid()
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this, HRMCore.Com.clsSysParam.Msg.ErrMessage, ex.Message, true);
            }
        }

        private void doSave(string sLevel)
        {
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spfrmASS_EmpSkillProfile"))
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@Activity", "UpdateEmpSkillLevel");
                // AssID is read only here, straight from the request, as are the employee and
                // skill IDs.
                cmd.Parameters.AddWithValue("@AssID", Request.Params["AssID"].ToString());
                cmd.Parameters.AddWithValue("@EmployeeID", Request.Params["EmpID"].ToString());
                cmd.Parameters.AddWithValue("@SkillID", Request.Params["SkillID"].ToString());
                cmd.Parameters.AddWithValue("@Current", sLevel);
                cmd.Parameters.AddWithValue("@UserID", Framework.Com.Mession.GlbUserID);

                Framework.Com.clsDB.ExecuteScalar(cmd);
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindDataGrid();
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            Response.Redirect("EmpPopup.aspx");
        }

        protected void cmdSelect_Click(object sender, EventArgs e)
        {
            
        }

        protected void cmdSave_Click(object sender, EventArgs e)
        {
            // get checklist percentage from system parameter.
            // if smaller than percentage then score will be set to current
            int iChecklistPercentage = 0;
            // The value is read from the first row inside the try, so a missing row or a
            // non-numeric value stops the save with a message.
            System.Data.DataTable dtiChecklistPercentage = Framework.Com.clsCommon.GetDataTable("spfrmLS_SystemParam @Activity ='GetValueByName', @Name='ChecklistPercent'");
            try
            {
                iChecklistPercentage = int.Parse(dtiChecklistPercentage.Rows[0]["Value"].ToString());
            }
            catch (Exception)
            {
                HRMCore.Com.clsUtil.ShowMsgBox(this.Page, HRMCore.Com.clsSysParam.Msg.ErrMessage, "Cannot find % for Checklist skill from System Parameter!", true);
                return;
            }

            // The level stays 1 unless level 2's total reaches the percentage.
            int iSkillLevel = 1;
            
            int iTotal2 = Framework.Com.clsCommon.SafeDataInteger(txtTotal2.Text);
            int iTotal3 = Framework.Com.clsCommon.SafeDataInteger(txtTotal3.Text);
            int iTotal4 = Framework.Com.clsCommon.SafeDataInteger(txtTotal4.Text);
            int iTotal5 = Framework.Com.clsCommon.SafeDataInteger(txtTotal5.Text);

            // Levels count cumulatively: level N needs every level from 2 to N at or above the
            // percentage. With a percentage of 80 and totals of 100, 90, 70 and 100, only levels 2
            // and 3 pass, so the result is 3.
            if (iTotal2 >= iChecklistPercentage) iSkillLevel = 2;
            if (iTotal2 >= iChecklistPercentage && iTotal3 >= iChecklistPercentage) iSkillLevel = 3;
            if (iTotal2 >= iChecklistPercentage && iTotal3 >= iChecklistPercentage && iTotal4 >= iChecklistPercentage) iSkillLevel = 4;
            if (iTotal2 >= iChecklistPercentage && iTotal3 >= iChecklistPercentage && iTotal4 >= iChecklistPercentage && iTotal5 >= iChecklistPercentage) iSkillLevel = 5;


            doSave(iSkillLevel.ToString());

            // sreturn is encoded for a JavaScript string literal and must be in the request. The
            // level is an integer, so it is written as is.
            ltlAlert.Text = "ReturnvalueToOpener('" + HttpUtility.JavaScriptStringEncode(Request.Params["sreturn"].ToString()) + "','" + iSkillLevel + "')";
        }
    }
}
