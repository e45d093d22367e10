/*
 * Reads the first worksheet of an Excel workbook through the Jet OLE DB provider and binds it to a
 * grid when the button is clicked. GetDataTableFromExcel opens the workbook, takes a sheet name
 * from the provider's table schema and fills a DataTable named after that sheet.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;


namespace HRMCore.MHR
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // The path is fixed and is opened by server code, so the workbook has to be on the web
            // server's own disk.
            grdList.DataSource = GetDataTableFromExcel("c:\\sampledata.xls");
            grdList.DataBind();

        }
        public static DataTable GetDataTableFromExcel(string SourceFilePath)
        {
          string strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + SourceFilePath + ";Extended Properties=Excel 8.0;";
              using (OleDbConnection myConnection = new OleDbConnection(@strConn))
            {
                myConnection.Open();

                DataTable objDataTable = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (objDataTable == null || objDataTable.Rows.Count < 1)
                {
                    throw new Exception("Error: Could not determine the name of the first worksheet.");
                }
                // The first schema row is taken as the sheet to read; an empty schema throws
                // before any query runs.
                string firstSheetName = objDataTable.Rows[0]["TABLE_NAME"].ToString();
                OleDbDataAdapter myCommand = new OleDbDataAdapter("SELECT * FROM [" + firstSheetName + "]", myConnection);
                DataTable objDataSet = new DataTable(firstSheetName);
                myCommand.Fill(objDataSet);
                return objDataSet;
            }
        }

    }
}
