/*
 * Maintains trainer records: searching, listing, loading one record, saving it with its course
 * list, deleting checked rows and exporting to Excel, all through the stored procedure
 * spfrmLS_Trainer with @Activity choosing the operation. The first request fills the drop-downs,
 * selects the External source, binds the grid and loads the record whose key arrives in the Value
 * query parameter; a grid row command redirects back here with that key. Every request rebuilds
 * arrSelected from the grid's checked rows for btnDelete_Click. txtFromSource carries the source
 * as 1 or 2, and txtListCourses carries the course IDs before the save call.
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

namespace HRMCore.SELNERIO
{
    public class Trainer : Framework.Class.PageCom
    {
        protected Framework.Controls.PageLinks PageLinks;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtTrainerID;
        protected TextBox txtFromSource;
        protected TextBox txtListCourses;
        protected RadioButton optExternal;
        protected DropDownList cboProviderID;
        protected RadioButton optOther;
        protected TextBox txtOtherName;
        protected TextBox txtTrainerCode;
        protected TextBox txtTrainerName;
        protected TextBox txtAddress;
        protected TextBox txtTelephone;
        protected TextBox txtEmail;
        protected TextBox txtRank;
        protected DropDownList cboUsed;
        protected DropDownList cboCourses;
        protected Button btnAddCourse;
        protected Button btnDelCourse;
        protected CheckBoxList lstCourses;
        protected Label lblMessage;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Button btnSearch;
        protected Button btnReset;
        protected Button btnSave;
        protected Button btnDelete;
        protected Button btnExport;
        protected ComponentArt.Web.UI.Grid grdList;
        protected ComponentArt.Web.UI.GridServerTemplate EditTemplate;
        protected ComponentArt.Web.UI.ClientTemplate GroupHeadingTemplate;
        protected ComponentArt.Web.UI.ClientTemplate LoadingFeedbackTemplate;
        protected ComponentArt.Web.UI.ClientTemplate SliderTemplate;

        #region Getvalue
        /// <summary>
        /// Keys of the grid rows checked in the Select column; cleared and refilled in every
        /// Page_Load, which runs before the click handlers, so btnDelete_Click sees the current
        /// checks.
        /// </summary>
        ArrayList arrSelected = new ArrayList();
        /// <summary>
        /// Values written into txtFromSource as text: External gives "1", Other gives "2".
        /// </summary>
        enum eFromSource
        {
            External = 1,
            Other = 2
        }
        #endregion

        #region Page load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Makes the export button do a full postback so its Excel response is not sent through
            // a partial update; the ItemCommand handler is attached on every request because event
            // wiring is not kept between requests.
            ScriptManager.GetCurrent(Page).RegisterPostBackControl(btnExport);
            grdList.ItemCommand += new ComponentArt.Web.UI.Grid.ItemCommandEventHandler(grdList_ItemCommand);
            if (!IsPostBack)
            {
                loadDropDown();
                optExternal.Checked = true; optFrom_CheckedChanged(null, null);
                btnSave.Attributes.Add("onclick", "return validform();");
                btnSearch.Attributes.Add("onclick", "return validSearch();");
                bindDataGrid();
                // A missing Value parameter becomes an empty key, which doLoadData ignores.
                string key = Request.Params["Value"] == null ? "" : Request.Params["Value"].ToString();
                doLoadData(key);
            }
            arrSelected.Clear();
            // Reads the checks from the first grid level's Select column, the boolean column added
            // in bindDataGrid, and stores each checked row's data key value.
            ComponentArt.Web.UI.GridItemCollection items = grdList.GetCheckedItems(grdList.Levels[0], grdList.Levels[0].Columns["Select"]);
            foreach (ComponentArt.Web.UI.GridItem item in items)
                arrSelected.Add(item[grdList.Levels[0].DataKeyField].ToString());
        }
        private void grdList_ItemCommand(object sender, ComponentArt.Web.UI.GridItemCommandEventArgs e)
        {
            try
            {
                // Redirecting with the key turns the next request into a first load, so Page_Load
                // passes that key to doLoadData.
                string key = e.Item[grdList.Levels[0].DataKeyField].ToString();
                Response.Redirect("Trainer.aspx?Value=" + key);
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
        #endregion

        #region Help Function
        /// <summary>
        /// Filters with the current form boxes, so the same controls serve as both edit form and
        /// search form; any failure is shown in a message box instead of being thrown.
        /// </summary>
        private void bindDataGrid()
        {
            try
            {
                DataTable dt;
                using (SqlCommand sqlParam = new SqlCommand("spfrmLS_Trainer"))
                {
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.Parameters.AddWithValue("@Activity", "GetData");
                    sqlParam.Parameters.AddWithValue("@TrainerCode", txtTrainerCode.Text);
                    sqlParam.Parameters.AddWithValue("@TrainerName", txtTrainerName.Text);
                    sqlParam.Parameters.AddWithValue("@Address", txtAddress.Text);
                    sqlParam.Parameters.AddWithValue("@Telephone", txtTelephone.Text);
                    sqlParam.Parameters.AddWithValue("@Email", txtEmail.Text);
                    sqlParam.Parameters.AddWithValue("@Rank", txtRank.Text);
                    sqlParam.Parameters.AddWithValue("@Used", cboUsed.SelectedValue);
                    sqlParam.Parameters.AddWithValue("@ProviderID", cboProviderID.SelectedValue);
                    sqlParam.Parameters.AddWithValue("@OtherName", txtOtherName.Text);

                    dt = Framework.Com.clsCommon.GetData(sqlParam);
                }
                // Adds two columns for the grid: Select, a boolean defaulting to false that backs
                // the checkbox column read in Page_Load, and No, set to count from 1 in steps of 1
                // for row numbering.
                DataColumn cols = new DataColumn();
                cols.DataType = System.Type.GetType("System.Boolean");
                cols.ColumnName = "Select";
                cols.DefaultValue = false;
                dt.Columns.Add(cols);

                DataColumn colsNo = new DataColumn();
                colsNo.DataType = System.Type.GetType("System.Int32");
                colsNo.ColumnName = "No";
                colsNo.AutoIncrement = true;
                colsNo.AutoIncrementSeed = 1;
                colsNo.AutoIncrementStep = 1;
                dt.Columns.Add(colsNo);
                // Commits the table's pending changes before it is bound.
                dt.AcceptChanges();
                grdList.DataSource = dt;
                grdList.DataBind();
            }
            catch (Exception ex)
            {

                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ex.Message, true);
            }
        }
        /// <summary>
        /// cboUsed gets its true/false choices from clsUtil.CreateDropDownTrueFalse, and doValidate
        /// treats its value -1 as unselected; the provider and course lists come from vLS_Provider
        /// and vLS_Course with columns aliased to ID and Name.
        /// </summary>
        private void loadDropDown()
        {
            clsUtil.CreateDropDownTrueFalse(cboUsed);
            clsUtil.CreateDropDown(cboProviderID, "vLS_Provider", "ProviderID as ID, ProviderName as Name", "", true);
            clsUtil.CreateDropDown(cboCourses, "vLS_Course", "CourseID as ID, CourseName as Name", "", true);
        }
        /// <summary>
        /// Used by the reset button and after a successful save or delete: clears all controls,
        /// rebinds the grid with the emptied filters, restores the External source and empties the
        /// course list; blnIsAll also clears lblMessage.
        /// </summary>
        private void doReset(bool blnIsAll)
        {
            clsCommon.ClearControlValue(this);
            bindDataGrid();
            optExternal.Checked = true; optOther.Checked = false; optFrom_CheckedChanged(null, null);
            lstCourses.Items.Clear();
            if (blnIsAll) lblMessage.Text = "";
        }
        private DataTable getTrainerData(string strActivity, string strKeyValue)
        {
            using (SqlCommand sqlParam = new SqlCommand("spfrmLS_Trainer"))
            {
                sqlParam.CommandType = CommandType.StoredProcedure;
                sqlParam.Parameters.AddWithValue("@Activity", strActivity);
                sqlParam.Parameters.AddWithValue("@TrainerID", strKeyValue);
                return Framework.Com.clsCommon.GetData(sqlParam);
            }
        }
        /// <summary>
        /// clsUtil.sImpactFromDB receives the key, GetDataByID, the page and the procedure name and
        /// returns an error text, empty on success; the same row is then fetched again to set the
        /// provider part, and the course list is rebuilt from GetCoursesOfTrainer.
        /// </summary>
        private void doLoadData(string strKeyValue)
        {
            if (strKeyValue.Trim() == "") return;
            clsUtil.HideMsgBox(this);
            string ErrorMessage = clsUtil.sImpactFromDB("@TrainerID", strKeyValue, "GetDataByID", this, "spfrmLS_Trainer");
            if (ErrorMessage != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ErrorMessage, true);
            }
            else
            {
                DataTable dt = new DataTable();
                dt = getTrainerData("GetDataByID", strKeyValue);
                if (dt == null) return; if (dt.Rows.Count <= 0) return;
                // The branch depends on txtFromSource.Text as it stands after sImpactFromDB.
                // Enum.Parse accepts "1", "2" or the names; an empty text throws, and another
                // number such as "3" parses but matches no case, leaving the radio buttons
                // unchanged.
                eFromSource myFromSource = (eFromSource)Enum.Parse(typeof(eFromSource), txtFromSource.Text);
                switch (myFromSource)
                {
                    case eFromSource.External:
                        optExternal.Checked = true;
                        cboProviderID.SelectedValue = dt.Rows[0]["ProviderID"].ToString();
                        optOther.Checked = false;
                        break;
                    case eFromSource.Other:
                        optExternal.Checked = false;
                        optOther.Checked = true;
                        txtOtherName.Text = dt.Rows[0]["FromName"].ToString();
                        break;
                }
                // Re-applies the enabled state for the chosen source; for Other this also moves
                // cboProviderID back to its first item.
                optFrom_CheckedChanged(null, null);
                dt = getTrainerData("GetCoursesOfTrainer", strKeyValue);
                // A trainer with no courses returns here, so lstCourses keeps whatever it held
                // before.
                if (dt == null) return; if (dt.Rows.Count <= 0) return;
                lstCourses.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    ListItem item = new ListItem(dr["CourseName"].ToString(), dr["CourseID"].ToString());
                    item.Selected = false;
                    lstCourses.Items.Add(item);
                }
            }
        }
        #endregion

        #region Button function
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            clsUtil.HideMsgBox(this);
            bindDataGrid();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            doReset(true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // An empty string from doValidate means the form passed.
            string ErrorMessage = doValidate();
            if (ErrorMessage != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ErrorMessage, true);
            }
            else
            {
                // Joins the course IDs with @ and drops the trailing separator: values 3 and 7
                // give "3@7@", then "3@7"; an empty list leaves an empty string.
                txtListCourses.Text = "";
                foreach (ListItem item in lstCourses.Items)
                {
                    txtListCourses.Text += item.Value + "@";
                }
                if (txtListCourses.Text.Length > 0) txtListCourses.Text = txtListCourses.Text.Substring(0, txtListCourses.Text.Length - 1);
                string strResult = "";
                // clsDB.sImpactDB is given the page itself with the Save activity; an empty result
                // means success, after which the form is reset.
                strResult = Framework.Com.clsDB.sImpactDB(this.Page, "Save", "spfrmLS_Trainer", "", "", "");
                if (strResult == "")
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.SaveOK, "", false);
                    doReset(false);
                }
                else
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, strResult, true);
                }
            }
        }
        private string doValidate()
        {
            string strMsg = "";
            if (optExternal.Checked == true && cboProviderID.SelectedValue == "") strMsg += " Provider(External);";
            if (optOther.Checked == true && txtOtherName.Text == "") strMsg += " Provider(Other);";
            if (txtTrainerCode.Text == "") strMsg += " Trainer Code;";
            if (txtTrainerName.Text == "") strMsg += " Trainer Name;";
            if (cboUsed.SelectedValue == "-1") strMsg += " Used;";
            if (strMsg != "") strMsg = clsUtil.GetMessage(clsSysParam.Msg.CheckData).Replace("@text@", strMsg);
            if (clsUtil.IsInteger(txtRank.Text) == false) strMsg = strMsg + "<br />" + clsUtil.GetMessage(clsSysParam.Msg.CheckIntData).Replace("@text@", "Rank");
            return strMsg;
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string ErrorMessage = "";
                if (arrSelected.Count <= 0)
                {
                    clsUtil.ShowMsgBox(this, clsSysParam.Msg.NotSelected, "", true);
                }
                else
                {
                    // Deletes the checked keys one at a time and concatenates the error texts, so
                    // later deletes still run after one fails, and success is reported only when
                    // every call returned an empty string.
                    for (int i = 0; i < arrSelected.Count; i++)
                    {
                        ErrorMessage += Framework.Com.clsDB.sImpactDB("Delete", "spfrmLS_Trainer", "@TrainerID", arrSelected[i].ToString(), "");
                    }
                    if (ErrorMessage != "")
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ErrorMessage, true);
                    else
                    {
                        clsUtil.ShowMsgBox(this, clsSysParam.Msg.DeleteOK, "", false);
                        doReset(false);
                    }
                }
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ex.Message, true);
            }
        }
        #endregion

        #region Option events
        /// <summary>
        /// Also called with null arguments from Page_Load, doReset and doLoadData, so it reads only
        /// the radio buttons' state; when neither is checked, clearing lblMessage is its only
        /// effect.
        /// </summary>
        protected void optFrom_CheckedChanged(object sender, EventArgs e)
        {
            if (optExternal.Checked == true)
                doFromSourceChange(eFromSource.External);
            else if (optOther.Checked == true)
                doFromSourceChange(eFromSource.Other);
            lblMessage.Text = "";
        }
        private void doFromSourceChange(eFromSource e)
        {
            switch (e)
            {
                case eFromSource.External:
                    // The cast of the parsed value yields 1 here and 2 in the Other case, stored
                    // as text in txtFromSource.
                    txtFromSource.Text = ((int)Enum.Parse(typeof(eFromSource), eFromSource.External.ToString())).ToString();
                    cboProviderID.Enabled = true;
                    // Switching to External clears any other-source name, while switching to Other
                    // moves the provider list back to its first item, so only the active source
                    // keeps a value.
                    txtOtherName.Enabled = false; txtOtherName.Text = "";
                    cboProviderID.Focus();
                    break;
                case eFromSource.Other:
                    txtFromSource.Text = ((int)Enum.Parse(typeof(eFromSource), eFromSource.Other.ToString())).ToString();
                    cboProviderID.Enabled = false;
                    txtOtherName.Enabled = true;
                    cboProviderID.SelectedIndex = 0;
                    txtOtherName.Focus();
                    break;
            }
        }
        #endregion

        #region Courses functions
        protected void btnAddCourse_Click(object sender, EventArgs e)
        {
            // Skips the click when the course list is empty, nothing is selected, or the course
            // value is already listed, so this button never adds a duplicate.
            if (cboCourses.Items.Count == 0) return;
            if (cboCourses.SelectedValue == "") return;
            foreach (ListItem item in lstCourses.Items)
            {
                if (item.Value == cboCourses.SelectedValue) return;
            }
            ListItem newitem = new ListItem(cboCourses.SelectedItem.Text, cboCourses.SelectedValue);
            newitem.Selected = false;
            lstCourses.Items.Add(newitem);
        }

        protected void btnDelCourse_Click(object sender, EventArgs e)
        {
            // This first loop only checks whether any item is selected, stopping at the first one
            // found from the end.
            int rowSelected = 0;
            for (int i = lstCourses.Items.Count - 1; i >= 0; i--)
            {
                if (lstCourses.Items[i].Selected == true) { rowSelected++; break; }
            }
            if (rowSelected <= 0)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.NotSelected, "", true);
            }
            else
            {
                // Removes from the end backwards so RemoveAt does not shift items that are not yet
                // visited.
                for (int i = lstCourses.Items.Count - 1; i >= 0; i--)
                {
                    if (lstCourses.Items[i].Selected == true)
                    {
                        lstCourses.Items.RemoveAt(i);
                    }
                }
            }
        }
        #endregion

        protected void btnExport_Click(object sender, EventArgs e)
        {
            try
            {

                DataTable tbl = new DataTable();
                // Applies the same search filters as bindDataGrid, but with the GetDataExport
                // activity.
                using (SqlCommand sqlParam = new SqlCommand("spfrmLS_Trainer"))
                {
                    sqlParam.CommandType = CommandType.StoredProcedure;
                    sqlParam.Parameters.AddWithValue("@Activity", "GetDataExport");
                    sqlParam.Parameters.AddWithValue("@TrainerCode", txtTrainerCode.Text);
                    sqlParam.Parameters.AddWithValue("@TrainerName", txtTrainerName.Text);
                    sqlParam.Parameters.AddWithValue("@Address", txtAddress.Text);
                    sqlParam.Parameters.AddWithValue("@Telephone", txtTelephone.Text);
                    sqlParam.Parameters.AddWithValue("@Email", txtEmail.Text);
                    sqlParam.Parameters.AddWithValue("@Rank", txtRank.Text);
                    sqlParam.Parameters.AddWithValue("@Used", cboUsed.SelectedValue);
                    sqlParam.Parameters.AddWithValue("@ProviderID", cboProviderID.SelectedValue);
                    sqlParam.Parameters.AddWithValue("@OtherName", txtOtherName.Text);

                    tbl = Framework.Com.clsCommon.GetData(sqlParam);
                }
                // khai báo số tham số của header và footer
                string strHeaderParam = "";
                string strHeaderValue = "";
                string strFooterParam = "";
                string strFooterValue = "";
                string strDate2 = "";

                strHeaderParam = "";
                strHeaderValue = "";
                // The footer gets one parameter, Date, holding today's date as dd/MM/yyyy; the
                // header has none.
                strDate2 = DateTime.Now.ToString("dd/MM/yyyy");
                strFooterParam = "Date";
                strFooterValue = strDate2;

                FPTToolWeb.Reports.v10.clsBaocao clsbc = new FPTToolWeb.Reports.v10.clsBaocao();

                #region Khai báo group và tóm tắt
                // thiết lập group và tóm tắt
                clsbc.IsGroupLv1 = true;
                clsbc.GroupLv1 = 1;// số cột group
                clsbc.IsGroupLv2 = true;
                clsbc.GroupLv2 = 2;// số cột group
                clsbc.IsSum = false;
                clsbc.IsSum1 = false;
                clsbc.IsSum2 = false;
                #endregion

                // The template LS_TrainerList.htm is located under App_Domain plus DirReport;
                // strReportBasic fills it from the table, and the resulting HTML is sent to the
                // client as Excel through ExcelExporter.
                clsbc.sfileTemplate = Framework.Com.Config.App_Domain + Framework.Com.Config.DirReport + "LS_TrainerList.htm";
                clsbc.sHeaderParams = strHeaderParam;
                clsbc.sHeaderValues = strHeaderValue;
                clsbc.sFooterParams = strFooterParam;
                clsbc.sFooterValues = strFooterValue;
                string sreceiver = clsbc.strReportBasic(tbl);
                FPTToolWeb.Exports.ExcelExporter exportExcel = new FPTToolWeb.Exports.ExcelExporter(this.Page);
                exportExcel.ExportHTMLToExcel(sreceiver, "Excel");
                exportExcel = null;
            }
            catch (Exception ex)
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.ExceptionSys, ex.Message, true);
            }
        }
    }
}
