/*
 * Builds a side-by-side supplier evaluation table for the provider IDs stored comma-separated in
 * session "strPro", and sends the user back to the selection page when that value is missing or
 * empty. Page_Load splits the string into arrPro, which every table builder reads. bindDataGrid
 * then makes one row per category and prepends two header rows built from the same array. The
 * table is rebuilt on every request, postbacks included, so the export handler can render it from
 * PlaceHolder1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using System.Drawing;
using FPTToolWeb.Exports;
using System.IO;

namespace HRMCore.SOLRALOR
{
    public partial class Report_Supplierevaluation : Framework.Class.PageComNotPer
    {
        public string[] arrPro;
        protected void Page_Load(object sender, EventArgs e)
        {
            ScriptManager sc = ScriptManager.GetCurrent(this);
            // The export writes a file to the response, so its button must cause a full postback
            // rather than an asynchronous one.
            sc.RegisterPostBackControl(btnExport);
            // Response.Redirect ends the request here, so the split below never runs on a null or
            // empty value.
            if (Session["strPro"] == null || Session["strPro"].ToString() == "")
            {
                Response.Redirect("Supplierevaluation.aspx");
            }
            String strPro = Session["strPro"].ToString();
            // Split keeps empty entries: "3,7" gives two IDs, but "3,7," gives three, and the
            // empty one is still queried.
            arrPro = strPro.Split(new char[] { ',' });
            bindDataGrid();
        }
        /// <summary>
        /// Top header row: one blank cell spanning Categories and Weight, then each provider's name
        /// spanning its three data columns. Each ID must match a provider row, or Rows[0] throws.
        /// </summary>
        protected TableRow GetRowProvider()
        {
            TableRow objRow = new TableRow();
            TableCell cell1 = new TableCell();
            cell1.ColumnSpan = 2;
            objRow.Cells.Add(cell1);
            for (int i = 0; i < arrPro.Length; i++)
            {
                DataTable tblProvider = new DataTable();
                using (SqlCommand cmdProvider = new SqlCommand("SELECT ProviderName FROM tblLS_Provider WHERE ProviderID=@ProviderID"))
                {
                    cmdProvider.Parameters.AddWithValue("@ProviderID", arrPro[i]);
                    tblProvider = Framework.Com.clsCommon.GetData(cmdProvider);
                }

                TableCell cell = new TableCell();
                cell.Text = tblProvider.Rows[0]["ProviderName"].ToString();
                cell.ColumnSpan = 3; // three columns combine to become one column
                cell.BackColor = System.Drawing.Color.Gray;
                cell.ForeColor = System.Drawing.Color.White;
                objRow.Cells.Add(cell);
            }

            return objRow;
        }
        /// <summary>
        /// Second header row with 2 + 3·n cells, so two providers give 8 cells, the same count as
        /// each data row.
        /// </summary>
        protected TableRow GetNameColumn()
        {
            TableRow objRow = new TableRow();
            TableCell cellName = new TableCell();
            TableCell cellWeight = new TableCell();
            cellName.Text = "Categories";
            cellWeight.Text = "Weight";
            objRow.Cells.Add(cellName);
            objRow.Cells.Add(cellWeight);
            for (int i = 0; i < arrPro.Length; i++)
            {
                TableCell cellMark = new TableCell();
                TableCell cellObservation = new TableCell();
                TableCell cellFullscore = new TableCell();
                cellMark.Text = "Score (out of 10)";
                cellObservation.Text = "Observation";
                cellFullscore.Text = "Full score";

                objRow.Cells.Add(cellMark);
                objRow.Cells.Add(cellObservation);
                objRow.Cells.Add(cellFullscore);
            }

            objRow.BackColor = Color.Blue;
            objRow.ForeColor = Color.White;
            return objRow;
        }
        protected void FormatTable(Table tb)
        {
            tb.GridLines = GridLines.Both;

        }
        /// <summary>
        /// One row per category. For each provider it reads that provider's evaluation rows and
        /// uses row i, so it assumes the procedure returns rows in the same order as
        /// tblLS_ProEvalCategory. Categories beyond the provider's row count get blank cells.
        /// </summary>
        protected void bindDataGrid()
        {
            Table tbl = new Table();
            DataTable tblEva = new DataTable();
            // Both queries read the same table without ORDER BY; row i of the second is assumed to
            // line up with row i of the first, whose count drives the loop.
            String sqlEvaByPro = "SELECT * FROM tblLS_ProEvalCategory";
            tblEva = Framework.Com.clsCommon.GetData(sqlEvaByPro);
            int numRow = tblEva.Rows.Count;
            DataTable tblBindCate = new DataTable();
            String sqlBindCate="SELECT ProEvalCateName, Weight FROM tblLS_ProEvalCategory";
            tblBindCate = Framework.Com.clsCommon.GetData(sqlBindCate);
            for (int i = 0; i < numRow; i++)
            {
                TableRow row = new TableRow();
                TableCell cellRC = new TableCell();
                TableCell cellWeight = new TableCell();
                cellRC.Text = tblBindCate.Rows[i]["ProEvalCateName"].ToString();
                cellRC.HorizontalAlign = HorizontalAlign.Left;
                cellWeight.Text = tblBindCate.Rows[i]["Weight"].ToString();
                
                row.Cells.Add(cellRC);
                row.Cells.Add(cellWeight);
                DataTable tblContentCate = new DataTable();
                // The procedure runs once per category per provider and returns the provider's
                // full list each time, so 5 categories and 3 providers mean 15 calls.
                for (int j = 0; j < arrPro.Length; j++)
                {
                    SqlCommand cmd = new SqlCommand("[spfrmLS_Provider]");
                    try
                    {
                        
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Activity", "GetDataProEvaByID");
                        cmd.Parameters.AddWithValue("@ProviderID", arrPro[j]);
                        tblContentCate = Framework.Com.clsCommon.GetData(cmd);
                    }
                    finally
                    {
                        // The command is disposed even when GetData throws.
                        if (!object.ReferenceEquals(cmd, null))
                            ((IDisposable)cmd).Dispose();

                    }
                    TableCell cellMark = new TableCell();
                    TableCell cellObservation = new TableCell();
                    TableCell cellFullScore = new TableCell();
                    // A provider with no evaluation row for this category gets three blank cells,
                    // so the columns stay aligned.
                    if (tblContentCate.Rows.Count <= i)
                    {
                        cellMark.Text = "";
                        cellObservation.Text = "";
                        cellFullScore.Text = "";
                    }
                    else
                    {
                        // Row i of the provider's rows is taken to belong to category i.
                        cellMark.Text = tblContentCate.Rows[i]["Mark"].ToString();
                        cellObservation.Text = tblContentCate.Rows[i]["Observation"].ToString();
                        cellObservation.HorizontalAlign = HorizontalAlign.Left;
                        cellFullScore.Text = tblContentCate.Rows[i]["TotalMark"].ToString();
                    }
                    row.Cells.Add(cellMark);
                    row.Cells.Add(cellObservation);
                    row.Cells.Add(cellFullScore);
                }
                tbl.Rows.Add(row);
            }
            TableRow rowColName = new TableRow();
            TableRow rowRowPro = new TableRow();
            rowColName = GetNameColumn();
            rowRowPro = GetRowProvider();
            // Both rows go in at index 0, so the provider row ends up first, the column names
            // second, and the category rows follow.
            tbl.Rows.AddAt(0, rowColName);
            tbl.Rows.AddAt(0, rowRowPro);
            FormatTable(tbl);
            PlaceHolder1.Controls.Add(tbl);
        }
        protected void btnExport_Click(object sender, EventArgs e)
        {
            
            string strContent = "";
            System.IO.StringWriter sw = new System.IO.StringWriter();
            HtmlTextWriter htw = new HtmlTextWriter(sw);
            // The click handler runs after Page_Load in the same request, so PlaceHolder1 already
            // holds the rebuilt table when it is rendered.
            PlaceHolder1.RenderControl(htw);
            strContent = sw.ToString();
            ExcelExporter excel = new ExcelExporter(this.Page);
                excel.ExportHTMLToExcel(strContent, "Excel");
            excel = null;
        }
        
        /// <summary>
        /// Renders the HtmlTable with the given ID to an HTML string; when no control has that ID,
        /// a fixed message followed by the ID is written instead. The cast throws if the ID belongs
        /// to another control type.
        /// </summary>
        public string TableToExcel(String Table)
        {
            string strBody = "";
            System.IO.StringWriter sw = new System.IO.StringWriter();
            HtmlTextWriter htw = new HtmlTextWriter(sw);
            HtmlTable z = new HtmlTable();
            z = (HtmlTable)Page.FindControl(Table);
            if (z != null) z.RenderControl(htw);
            else htw.Write("Khong tim thay id :" + Table);
            strBody = sw.ToString();
            return strBody;
           
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Returns to the page where providers are chosen.
            Response.Redirect("Supplierevaluation.aspx");
        }
    }
}
