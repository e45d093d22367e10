/*
 * Edits one OverTrainEff record together with its list of line managers. On the first request the
 * page fills in a default year and date and loads the line-manager drop-down. When an
 * OverTrainEff_ID is passed in, it also loads that record and its current line managers. The add
 * and delete buttons change only the on-page check-box list; nothing reaches the database until
 * Save. Save validates the fields, packs the list into txtListLM and hands the whole page to
 * clsDB.sImpactDB with the "Save" activity.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using HRMCore.Com;
using Framework.Com;

namespace HRMCore.ELNEBEX
{
    public class PopupAddOverTrainEff : System.Web.UI.Page
    {
        protected TextBox txtUserID;
        protected TextBox txtRowth;
        protected HRMCore.Include.TableField_top TableField_top1;
        protected TextBox txtOverTrainEff_ID;
        /// <summary>
        /// Carries the line-manager IDs joined with "@". btnSave_Click rebuilds it from
        /// lstLineManager before each save.
        /// </summary>
        protected TextBox txtListLM;
        protected TextBox txtYear;
        protected TextBox txtNo;
        protected TextBox txtDate;
        protected TextBox txtDescription;
        protected DropDownList cboLineManager;
        protected Button btnAddLM;
        protected Button btnDelLM;
        protected CheckBoxList lstLineManager;
        protected Label Label1;
        protected HRMCore.Include.TableField_bottom TableField_bottom1;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button cmdClose;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults and lookups are set only on the first request, so postbacks keep what the
            // user typed and the list changes made so far.
            if (!IsPostBack)
            {
                txtYear.Text = DateTime.Today.Year.ToString();
                txtDate.Text = DateTime.Today.ToString("dd/MM/yyyy");

                // This drop-down is the source for btnAddLM_Click. Its EmployeeID values become
                // the list item values and FullName becomes the item text.
                DataTable dt = clsDB.GetData("spfrmASS_Perfomance @Activity ='GetListLm'");
                clsCommon.LoadDropDownListControl(cboLineManager, dt, "EmployeeID", "FullName", true, "Select...");

                doLoadDataEdit();
            }
        }

        #region GetParams
        private string getOverTrainEff_ID()
        {
            // The "&nbsp;" text is stripped so a blank cell value passed on from a grid reads as
            // an empty ID.
            if (Request.Params["OverTrainEff_ID"] != null)
                return Request.Params["OverTrainEff_ID"].ToString().Replace("&nbsp;", "");
            else return "";
        }

        private string getDeptID()
        {
            if (Request.Params["DeptID"] != null)
                return Request.Params["DeptID"].ToString().Replace("&nbsp;", "");
            else return "";
        }
        #endregion GetParams

        #region Validate
        private string doValidate(bool blnIsSearch) {
            string strErr = "";

            if (txtYear.Text == "") strErr += " Year;";

            if (!blnIsSearch)
            {
                if (txtNo.Text == "") strErr += " No.;";
                if (txtDate.Text == "") strErr += " Date;";
                if (txtDescription.Text == "") strErr += " Description;";
            }

            if (strErr != "")
                strErr = clsUtil.GetMessage(clsSysParam.Msg.Validate).Replace("@text@", strErr);

            return strErr;
        }
        #endregion Validate

        #region Function
        /// <summary>
        /// Returns at once for a new record with a blank ID. Otherwise the record is loaded through
        /// sImpactFromDB with the GetDataByID activity. Only when that returns no error are the
        /// linked line managers fetched and appended to lstLineManager.
        /// </summary>
        private void doLoadDataEdit() {
            string strOverTrainEff_ID = getOverTrainEff_ID();
            if (strOverTrainEff_ID.Trim() == "") return;

            clsUtil.HideMsgBox(this);

            //load data
            string strErr = clsUtil.sImpactFromDB("@OverTrainEff_ID", strOverTrainEff_ID,
                "GetDataByID", this, "spfrmTR_OverTrainEff");

            if (strErr != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, strErr, true);
                return;
            }
            else
            {
                // Single quotes in the ID are doubled so the value stays inside the quoted SQL
                // literal, e.g. O'1 is sent as 'O''1'.
                DataTable dt = clsDB.GetData("spfrmTR_OverTrainEff @Activity ='GetDataByID_LM', @OverTrainEff_ID='" + strOverTrainEff_ID.Replace("'", "''") + "'");
                foreach (DataRow dr in dt.Rows)
                {
                    ListItem li = new ListItem(dr["FullName"].ToString(), dr["EmployeeID"].ToString());
                    lstLineManager.Items.Add(li);
                }
            }
        }
        #endregion Function

        #region Event
        #region btnAddLM_Click
        /// <summary>
        /// Adds the selected drop-down entry to the list, unless the drop-down is empty, nothing is
        /// selected or that EmployeeID is already listed. The list therefore holds each manager at
        /// most once.
        /// </summary>
        protected void btnAddLM_Click(object sender, EventArgs e)
        {
            if (cboLineManager.Items.Count == 0) return;
            if (cboLineManager.SelectedValue == "") return;

            foreach (ListItem li in lstLineManager.Items)
            {
                if (li.Value == cboLineManager.SelectedValue) return;
            }

            ListItem lnew = new ListItem(cboLineManager.SelectedItem.Text, cboLineManager.SelectedValue);
            lnew.Selected = false;
            lstLineManager.Items.Add(lnew);
        }
        #endregion btnAddLM_Click

        #region btnDelLM_Click
        protected void btnDelLM_Click(object sender, EventArgs e)
        {
            // Walks backwards because RemoveAt shifts later items down; a forward loop would skip
            // the item after each removed one.
            for (int i = lstLineManager.Items.Count - 1; i >= 0; i--)
            {
                if (lstLineManager.Items[i].Selected) lstLineManager.Items.RemoveAt(i);
            }
        }
        #endregion btnDelLM_Click

        #region btnSave_Click
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string strErr = "";
            //validate
            strErr = doValidate(false);
            if (strErr != "")
            {
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, strErr, true);
                return;
            }

            //prepare data
            txtListLM.Text = "";
            // The list is packed as values separated by "@", e.g. E01 and E07 become "E01@E07". An
            // empty list leaves an empty string.
            foreach (ListItem li in lstLineManager.Items)
            {
                txtListLM.Text += li.Value + "@";
            }
            // Drops the trailing "@" added after the last value. The length check keeps Substring
            // from being called with a negative length on an empty string.
            if (txtListLM.Text.Length > 0) txtListLM.Text = txtListLM.Text.Substring(0, txtListLM.Text.Length - 1);

            //Save
            strErr = clsDB.sImpactDB(this.Page, "Save", "spfrmTR_OverTrainEff", "", "", Mession.GlbUserID);

            // sImpactDB receives the page itself rather than explicit values, so txtListLM is
            // packed before the call. An empty return string means success; anything else is shown
            // as the error.
            if (strErr == "")
                clsUtil.ShowMsgBox(this, clsSysParam.Msg.Success, "", false);
            else clsUtil.ShowMsgBox(this, clsSysParam.Msg.Error, strErr, true);
        }
        #endregion btnSave_Click
        #endregion Event
    }
}
