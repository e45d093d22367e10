/*
 * Builds a grid where up to five providers are scored side by side against rows of evaluation
 * categories. Provider slot n (1 to 5) maps to grid column n+3 and to the per-row text boxes txtSn
 * and txtOn. A slot's column is shown when a provider is added and hidden again on removal, and
 * txtNumColoumnIns carries the count of shown columns across postbacks. Rebinding the grid
 * recreates its text boxes, so btnAdd_Click first copies every slot's typed values into the five
 * ProEval buffers that Page_Load stores in Session["arrPro"], rebinds, and then writes the values
 * back. btnSave_Click makes one stored-procedure call per visible column and category row.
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
using System.Data.SqlClient;

using HRMCore.Com;
using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public class ProviderEvaluation : Framework.Class.PageComNotPer
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtNumColoumnIns;
        protected DropDownList cboProvider;
        protected Button btnAdd;
        protected Button btnRemove;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected AjaxControlToolkit.CascadingDropDown ccdProvider;
        protected Label lblMessage;
        protected DataGrid dgrList;
        protected Button btnBack;
        protected Button btnSave;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Counts the provider columns currently shown; btnAdd_Click refuses a new provider
                // once it exceeds 4, and btnRemove_Click decrements it.
                txtNumColoumnIns.Text = "0";
                bindDataGrid();
                // Five buffers, one per slot, each holding one score and one observation string
                // per grid row in row order; btnAdd_Click later overwrites them by row index, so
                // their lengths must match the grid's row count.
                ArrayList arrPro = new ArrayList();
                for (int intPro = 0; intPro < 5; ++intPro)
                {
                    ProEval pro = new ProEval();
                    for (int intDtgColumn = 0; intDtgColumn < dgrList.Items.Count; ++intDtgColumn)
                    {
                        // Slot intPro+1 reads the controls txtS{n} and txtO{n}, e.g. intPro 0
                        // gives txtS1 and txtO1; a row lacking them makes FindControl return null
                        // and the Text access throw.
                        string sIdS = "txtS" + (intPro + 1).ToString();
                        string sIdO = "txtO" + (intPro + 1).ToString();
                        TextBox txtS = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdS);
                        TextBox txtO = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdO);
                        pro.arrS.Add(txtS.Text);
                        pro.arrO.Add(txtO.Text);                     
                    }
                    arrPro.Add(pro);
                }
                this.Session["arrPro"] = arrPro;
            }
        }
        /// <summary>
        /// Loads the category rows through the GetProEval activity and binds them. On failure the
        /// error is shown and an empty table is bound, so the grid renders with no rows. Every call
        /// recreates the rows' text boxes, which clears what the user typed.
        /// </summary>
        protected void bindDataGrid()
        {
            DataTable dtbProEval = new DataTable();
            try
            {                
                using (SqlCommand cmd = new SqlCommand("spfrmLS_Provider"))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Activity", "GetProEval");
                    dtbProEval = clsCommon.GetData(cmd);
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg11, ex.Message, true);
            }
            dgrList.DataSource = dtbProEval;
            dgrList.DataBind();
        }
        /// <summary>
        /// Reports whether the selected provider already has a visible provider column (index 4 and
        /// up), matching on the exact header text that btnAdd_Click writes, so the same provider
        /// cannot be added twice.
        /// </summary>
        protected bool KiemTraTonTaiProvider()
        {
            for (int intCol = 4; intCol < dgrList.Columns.Count; ++intCol)
                if (dgrList.Columns[intCol].Visible == true)
                    if (dgrList.Columns[intCol].HeaderText == cboProvider.SelectedItem.ToString() + "<br>(Score/Observation)")
                        return true;
            return false;
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // An already shown provider returns without any message.
            if (KiemTraTonTaiProvider() == true)
                return;
            else
                if (cboProvider.SelectedValue == "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg5, null, true);
                    return;
                }
                else
                    if (Convert.ToInt32(txtNumColoumnIns.Text) > 4)
                    {
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg11, "Please select only 5 Provider to evaluation!", true);
                        return;
                    }                   
                    else
                    {   
                        #region Save Colomn Add to Session
                        ArrayList arrPro = (ArrayList)this.Session["arrPro"];
                        // Snapshot of all five slots before bindDataGrid wipes them; slot intPro+1
                        // is column intPro+4, e.g. slot 2 is column 5.
                        for (int intPro = 0; intPro < 5; ++intPro)
                        {
                            ProEval pro = (ProEval)arrPro[intPro];
                            pro.sProName = dgrList.Columns[intPro + 1 + 3].HeaderText;

                            for (int intDtgColumn = 0; intDtgColumn < dgrList.Items.Count; ++intDtgColumn)
                            {
                                string sIdS = "txtS" + (intPro + 1).ToString();
                                string sIdO = "txtO" + (intPro + 1).ToString();
                                TextBox txtS = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdS);
                                TextBox txtO = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdO);
                                pro.arrS[intDtgColumn] = txtS.Text;
                                pro.arrO[intDtgColumn] = txtO.Text;
                                
                            }                            
                        }

                        this.Session["arrPro"] = arrPro;
                        #endregion

                        #region Binding data To Datagrid
                        // Finds the first hidden provider column: intCounter starts at slot 1 and
                        // moves past visible ones. Example: with slots 1 and 2 visible, intCounter
                        // ends at 3, giving column 6 and text boxes txtS3/txtO3. With slots 1 to 4
                        // visible the loop stops at 5 and column 8 is used.
                        int intCtr = Convert.ToInt16(txtNumColoumnIns.Text);
                        txtNumColoumnIns.Text = (intCtr + 1).ToString();
                        int intCounter = 1;
                        while (intCounter < 5 && dgrList.Columns[intCounter + 3].Visible)
                            ++intCounter;

                        dgrList.Columns[intCounter + 3].HeaderText = cboProvider.SelectedItem.Text + "<br>(Score/Observation)";
                        dgrList.Columns[intCounter + 3].Visible = true;
                        // The rebind creates the newly visible column's text boxes empty and
                        // clears the others, so the loop below restores the snapshot into every
                        // slot.
                        bindDataGrid();

                        for (int intPro = 0; intPro < 5; ++intPro)
                        {
                            ProEval pro = (ProEval)arrPro[intPro];
                            pro.sProName = dgrList.Columns[intCounter + 3].HeaderText;
                            for (int intDtgColumn = 0; intDtgColumn < dgrList.Items.Count; ++intDtgColumn)
                            {
                                string sIdS = "txtS" + (intPro + 1).ToString();
                                string sIdO = "txtO" + (intPro + 1).ToString();
                                TextBox txtS = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdS);
                                TextBox txtO = (TextBox)dgrList.Items[intDtgColumn].FindControl(sIdO);
                                txtS.Text = pro.arrS[intDtgColumn].ToString();
                                txtO.Text = pro.arrO[intDtgColumn].ToString();
                            }
                        }
                        #endregion

                        #region Binding Value Provider Selected to Column was in Dgr
                        DataTable dtb = new DataTable();
                        try
                        {
                            using (SqlCommand cmd = new SqlCommand("spfrmLS_Provider"))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@Activity", "GetProEvaByID");
                                cmd.Parameters.AddWithValue("@ProviderID", cboProvider.SelectedValue);
                                dtb = clsCommon.GetData(cmd);

                                TextBox txtScore = new TextBox();
                                TextBox txtObservation = new TextBox();

                                // Prefills the new slot with the provider's stored marks and
                                // observations, pairing result row i with grid row i by position.
                                // A result with fewer rows than the grid throws, and the catch
                                // shows the error.
                                if (dtb.Rows.Count > 0)
                                {
                                    string sColumnDgrScore = "txtS" + intCounter;
                                    string sColumnDgrObservation = "txtO" + intCounter;
                                    for (int intItem = 0; intItem < dgrList.Items.Count; ++intItem)
                                    {
                                        txtScore = (TextBox)dgrList.Items[intItem].FindControl(sColumnDgrScore);                                        
                                        txtScore.Text = dtb.Rows[intItem]["Mark"].ToString();
                                        txtObservation = (TextBox)dgrList.Items[intItem].FindControl(sColumnDgrObservation);                                        
                                        txtObservation.Text = dtb.Rows[intItem]["Observation"].ToString();
                                    }
                                }
                            }
                            // Reached only when the lookup succeeds, so Remove becomes usable once
                            // a provider has been added.
                            btnRemove.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg11, ex.Message, true);
                        }
                        #endregion
                    }
        }

        /// <summary>
        /// Hides every column whose header matches the selected provider and resets its header to
        /// "Provider". This lets KiemTraTonTaiProvider and the slot search in btnAdd_Click treat
        /// the column as free. The counter drops by one for each matched column.
        /// </summary>
        protected void btnRemove_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            for (int intCol = 0; intCol < dgrList.Columns.Count; ++intCol)
                if (dgrList.Columns[intCol].HeaderText == cboProvider.SelectedItem.ToString() + "<br>(Score/Observation)")
                {                    
                    dgrList.Columns[intCol].Visible = false;
                    dgrList.Columns[intCol].HeaderText = "Provider";

                    int intCount = Convert.ToInt32(txtNumColoumnIns.Text) - 1;
                    txtNumColoumnIns.Text = intCount.ToString();
                }           
        }
        /// <summary>
        /// Saves each visible provider column. The provider name is recovered by stripping the
        /// header suffix, its ProviderID is looked up by that name, and one SaveProEval call is
        /// made per category row. Column c uses text boxes txtS(c-3) and txtO(c-3), e.g. column 4
        /// uses txtS1.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            for (int intColumn = 4; intColumn < dgrList.Columns.Count; ++intColumn)
            {
                string sIdS = "txtS" + (intColumn - 3).ToString();
                string sIdO = "txtO" + (intColumn - 3).ToString();
                if (dgrList.Columns[intColumn].Visible == true)
                {
                    string sText = dgrList.Columns[intColumn].HeaderText.Replace("<br>(Score/Observation)", "");

                    DataTable dtb = new DataTable();
                    using (SqlCommand cmdProvider = new SqlCommand("SELECT ProviderID FROM tblLS_Provider WHERE ProviderName LIKE @ProviderName"))
                    {
                        cmdProvider.Parameters.AddWithValue("@ProviderName", sText);
                        dtb = clsCommon.GetData(cmdProvider);
                    }
                    for (int intdtgCM = 0; intdtgCM < dgrList.Items.Count; ++ intdtgCM)
                    {
                        try
                        {
                            // Cell 1 holds the category ID and cell 3 the weight. TotalMark is the
                            // score times the weight, with a blank score counted as 0; e.g. score
                            // 4 and weight 3 give 12. A non-numeric cell or score, or a name with
                            // no ProviderID match, throws, and only that row is reported.
                            int intCate = Convert.ToInt32(dgrList.Items[intdtgCM].Cells[1].Text);
                            TextBox txtS = new TextBox();
                            TextBox txtO = new TextBox();
                            using (SqlCommand cmd = new SqlCommand("[spfrmLS_Provider]"))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@Activity", "SaveProEval");
                                cmd.Parameters.AddWithValue("@ProviderID", dtb.Rows[0]["ProviderID"].ToString());
                                cmd.Parameters.AddWithValue("@ProEvalCateID", intCate);
                                txtS = (TextBox)dgrList.Items[intdtgCM].FindControl(sIdS);                                
                                cmd.Parameters.AddWithValue("@Mark", txtS.Text);
                                cmd.Parameters.AddWithValue("@TotalMark",Convert.ToInt32(txtS.Text==""?"0":txtS.Text) * Convert.ToInt32(dgrList.Items[intdtgCM].Cells[3].Text));
                                txtO = (TextBox)dgrList.Items[intdtgCM].FindControl(sIdO);                                
                                cmd.Parameters.AddWithValue("@Observation", txtO.Text);
                                clsCommon.ExecuteNonQuery(cmd);
                                // Shown after each saved row, not once for the whole save.
                                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg1, "", false);
                            }
                        }
                        catch (Exception ex)
                        {
                            clsUtil.ShowMsgBox(this, clsSysParam.Msg.Msg11, ex.Message, true);
                        }
                    }
                }
            }         
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("ProviderEvaluationManagement.aspx");
        }

        #region const columnName of dtgList
        /// <summary>
        /// These constants equal the literal indices used above: 4 is the first provider column and
        /// 3 is the weight cell read in btnSave_Click.
        /// </summary>
        private const int colTmp = 4;
        private const int colWeight = 3;
        #endregion
    }
}
