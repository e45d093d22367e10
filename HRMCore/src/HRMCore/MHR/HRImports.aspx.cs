/*
 * Uploads an .xls workbook, previews its rows in grdList, and then sends the checked grid rows to
 * the database through clsImports.ImpactDB_DataGrid. The import settings (template file, stored
 * procedure name, activity) are looked up by the integer tabid request parameter through
 * spfrmIMP_Config and held in instance fields. Those fields start empty on every request, so the
 * save handler reads the configuration again. Saving depends on a preview having bound grdList
 * first, because it reads the column names from the grid's rendered header row and the data from
 * the grid's rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Framework.Com;
using HRMCore.Class.HR;

namespace HRMCore.MHR
{
    public partial class Imports : System.Web.UI.Page
    {
       /// <summary>
       /// Configuration ID from the tabid request parameter, passed through SafeDataInteger; stays
       /// empty when the parameter is missing.
       /// </summary>
       public string tabid = "";
       /// <summary>
       /// Written by Import for each header cell in turn, so after a run it holds the last column's
       /// name.
       /// </summary>
       public string strDataColumn = "";
       /// <summary>
       /// Relative URL of the downloadable template, built as TemplateExcel/ plus the configured
       /// file name.
       /// </summary>
       public string strTemplate = "";
       // Database
       public string strStore = "";
       public string strAct = "";

    protected void Page_Load(object sender, EventArgs e)
    {
       // Automatic run functions
       if (Request.Params["tabid"] != null) tabid = clsCommon.SafeDataInteger(Request.Params["tabid"]).ToString();

       if (!Page.IsPostBack)
       {
          // Only the first load reads the configuration here, to build the client onclick
          // handlers. Each handler's return value becomes the onclick result, so a false result
          // stops the postback before the server is reached.
          DataRow row = clsCommon.GetDataRow("[spfrmIMP_Config] @Activity = 'GetConfigID',@CodeID = " + tabid);

          if (row != null)
          {
             strTemplate = "TemplateExcel/" + row["fileTemplate"].ToString();
             strStore = row["Stored"].ToString();
             strAct = row["Activity"].ToString();
          }

          // Attach event: View excel
          btnViewGrid.Attributes.Add("onclick", "return CheckFileName('" + txtFile.ClientID + "');");

          // Attach event: Import
          btnImport.Attributes.Add("onclick", "return CheckFileName('" + txtFile.ClientID + "');");

          // Attach event: View template
          btnTemplate.Attributes.Add("onclick", "return ViewTemplate('" + strTemplate + "');");
       }
    }

    /// <summary>
    /// Builds a two-column Text/Value table holding a single "Insert" entry, shaped for binding a
    /// list control by its Text and Value fields.
    /// </summary>
    protected static DataTable GetDataSource()
    {
       DataTable dt = new DataTable();

       dt.Columns.Add("Text", System.Type.GetType("System.String"));
       dt.Columns.Add("Value", System.Type.GetType("System.String"));

       DataRow myrow = dt.NewRow();
       myrow["Text"] = "Insert";
       myrow["Value"] = "Insert";
       dt.Rows.Add(myrow);

       return dt;
    }

    protected void btnViewGrid_Click(object sender, EventArgs e)
    {
       // The comparison is exact and case-sensitive, so "emp.XLS" and "emp.xlsx" are rejected
       // along with other types.
       if (Path.GetExtension(txtFile.Value).Trim() != ".xls")
       {
          lblErr.Text = string.Format("This file is {0}, not file Excel", txtFile.Value);
          return;
       }
       string pstrFilename = "";
       string pstrFilePath = "";
       try
       {
          if (txtFile.Value != "")
          {
             pstrFilename = txtFile.Value;
             // Only the file name is kept, so a client path such as C:\data\emp.xls is saved as
             // Upload\emp.xls under the application's physical root.
             pstrFilename = Path.GetFileName(pstrFilename);
             string httpPath = Request.PhysicalApplicationPath;
             pstrFilePath = httpPath + "Upload\\" + pstrFilename;
             txtFile.PostedFile.SaveAs(pstrFilePath);
             // Resets the saved file's attributes to Normal before it is read back.
             System.IO.File.SetAttributes(pstrFilePath, System.IO.FileAttributes.Normal);
          }
          else
          {
             lblErr.Text = "Please enter the path of filename!";
             return;
          }

       }
       catch (Exception ex)
       {
          lblErr.Text = ex.Message;
          return;
       }
       // Take data from the Excel file and load it to the grid
       try
       {
          DataTable dtbData = new DataTable();
          // Parsing is left to clsImports; any failure there lands in the catch below.
          dtbData = HRMCore.Class.HR.clsImports.GetDataTableFromExcel(pstrFilePath);
          Int32 intCount = dtbData.Rows.Count;

          // Load to the grid
          grdList.DataSource = dtbData;
          grdList.DataBind();
          lblErr.Text = "Download complete!";
       }
       catch (Exception ex)
       {
          lblErr.Text = ex.Message;
          lblErr.Text = "Please select file excel!";
       }
    }

    /// <summary>
    /// Reads Sheet1 of an .xls file through the Jet 4.0 OLE DB provider. It copies the rows into a
    /// string-only table whose column names come from the first filled row, binds that table to
    /// grdList, and returns "Successful!" or an exception message.
    /// </summary>
    public string Import(string pstrFilename)
    {
       string filePath = pstrFilename;
       if (!File.Exists(pstrFilename))
       {
          return "File not found, Please check path of the filename again!";
       }
       string path;
       path = filePath;
       string cnnstr;
       cnnstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Extended Properties=Excel 8.0;";
       OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", cnnstr);
       DataSet ds = new DataSet();
       // Opening and filling happen before the try, so an unreadable workbook or a missing sheet
       // throws to the caller instead of being returned as text.
       adapter.Fill(ds, "ExcelData");

       // Chep lai tu Exc sang data to
       // Tao ra bang moi
       DataTable dt = new DataTable();
       Int32 intCol = ds.Tables["ExcelData"].Columns.Count;

       try
       {
          for (Int32 i = 0; i < intCol; i++)
          {
             // Every column is typed string. A repeated header name makes Columns.Add throw, and
             // an empty result fails on Rows[0]; both are returned as the exception message.
             strDataColumn = ds.Tables["ExcelData"].Rows[0][i].ToString().Trim();
             dt.Columns.Add(new DataColumn(strDataColumn, typeof(string)));
          }
          // Vi tri dong bat dau
          for (Int32 j = 1; j < ds.Tables["ExcelData"].Rows.Count; j++)
          {
             // Data starts at index 1 because row 0 already supplied the names. For example, a
             // filled table of 5 rows yields 4 grid rows.
             DataRow row = dt.NewRow();
             for (Int32 i = 0; i < intCol; i++)
             {
                string ht = ds.Tables["ExcelData"].Rows[j][i].ToString().Trim();
                row[i] = ht;

             }
             dt.Rows.Add(row);
          }

          DataView dataView = new DataView(dt);
          grdList.DataSource = dataView;
          grdList.DataBind();
          ds.Dispose();
          return "Successful!";
       }
       catch (Exception ex)
       {
          ds.Dispose();
          return ex.Message;
       }

    }

    /// <summary>
    /// Saves the grid rows through the configured stored procedure, then shows either a success
    /// message or per-row errors in the grid's lblErrorDtg labels.
    /// </summary>
    protected void btnSaveGrid_Click(object sender, EventArgs e)
    {
       // Reset format datagrid
       if (grdList.Items.Count > 0)
       {
          for (int i = 0; i < grdList.Items.Count; i++)
          {
             // Column 1 is made visible, and each row i is sent "i@$", so earlier per-row messages
             // are replaced before a new save.
             grdList.Columns[1].Visible = true;
             clsCommon.ShowMessageToDataGrid(i.ToString() + "@$", "label", "lblErrorDtg", grdList);
          }
       }

       lblErr.Text = "";

       // The config fields from earlier requests are empty again, so they are reloaded before the
       // stored procedure name and activity are needed.
       DataRow row = clsCommon.GetDataRow("[spfrmIMP_Config] @Activity = 'GetConfigID',@CodeID = " + tabid);
       if (row != null)
       {
          strTemplate = "TemplateExcel/" + row["fileTemplate"].ToString();
          strStore = row["Stored"].ToString();
          strAct = row["Activity"].ToString();
       }

       try
       {
          if (grdList.Items.Count < 0) return;
          string strErrorImport = "";
          string strDataColumnName = "";
          // The DataGrid renders into a Table as its first child control, and row 0 of that table
          // is the header row.
          Table table = (Table)grdList.Controls[0];
          Int32 numOfCols = table.Rows[0].Cells.Count;

          for (Int32 j = 0; j < numOfCols; j++)
          {
             // Each header cell's text is followed by "$"; for example, headers Code and Name give
             // "Code$Name$".
             strDataColumnName = strDataColumnName + table.Rows[0].Cells[j].Text.Trim() + "$";
          }


          // Passes the grid, the row checkbox name chkSelect, the activity, stored procedure,
          // column list and tabid. Only the literal "Successful!" is treated as success.
          strErrorImport = clsImports.ImpactDB_DataGrid("@UserID", Mession.GlbUserID, grdList, "chkSelect", strAct, strStore, strDataColumnName, tabid, Config.ConnectionString);
          if (strErrorImport == "Successful!")
          {
             lblErr.Text = "Successful!";
             // After a successful import, the current user's permissions are reset through
             // clsSetPermission.
             Framework.Class.clsSetPermission.ResetUserPermisstion(Mession.GlbUserID);
          }
          else
          {
             grdList.Columns[1].Visible = true;
             // Any other result is handed to ShowMessageToDataGrid, which places it into the rows'
             // lblErrorDtg labels.
             clsCommon.ShowMessageToDataGrid(strErrorImport, "owner_grid", "lblErrorDtg", grdList);
          }
       }
       catch (Exception ex)
       {
          lblErr.Text = ex.Message;
          lblErr.Text = "Please select file Excel and view grid before click save!";
       }
    }

    /// <summary>
    /// Does the same upload and preview as btnViewGrid_Click, but also reloads the configuration
    /// and opens the grid's message column.
    /// </summary>
    protected void btnViewGrid0_Click(object sender, EventArgs e)
    {
       if (Path.GetExtension(txtFile.Value).Trim() != ".xls")
       {
          lblErr.Text = string.Format("This file is {0}, not file Excel", txtFile.Value);
          return;
       }
       string pstrFilename = "";
       string pstrFilePath = "";
       try
       {
          if (txtFile.Value != "")
          {
             pstrFilename = txtFile.Value;
             pstrFilename = Path.GetFileName(pstrFilename);
             string httpPath = Request.PhysicalApplicationPath;
             pstrFilePath = httpPath + "Upload\\" + pstrFilename;
             txtFile.PostedFile.SaveAs(pstrFilePath);
             System.IO.File.SetAttributes(pstrFilePath, System.IO.FileAttributes.Normal);
          }
          else
          {
             lblErr.Text = "Please enter the path of filename!";
             return;
          }

       }
       catch (Exception ex)
       {
          lblErr.Text = ex.Message;
          return;
       }

       DataRow row = clsCommon.GetDataRow("[spfrmIMP_Config] @Activity = 'GetConfigID',@CodeID = " + tabid);
       if (row != null)
       {
          strTemplate = "TemplateExcel/" + row["fileTemplate"].ToString();
          strStore = row["Stored"].ToString();
          strAct = row["Activity"].ToString();
       }

       // Take data from the Excel file and load it to the grid
       try
       {
          DataTable dtbData = new DataTable();
          dtbData = HRMCore.Class.HR.clsImports.GetDataTableFromExcel(pstrFilePath);

          // Load to the grid
          grdList.DataSource = dtbData;
          grdList.DataBind();

          String strErrorImport = "";
          // strErrorImport is empty at this point, so the else branch runs: column 1 is shown and
          // ShowMessageToDataGrid receives an empty message.
          if (strErrorImport == "Successful!")
             lblErr.Text = "Successful!";
          else
          {
             grdList.Columns[1].Visible = true;
             clsCommon.ShowMessageToDataGrid(strErrorImport, "owner_grid", "lblErrorDtg", grdList);
          }

       }
       catch (Exception ex)
       {
          lblErr.Text = ex.Message;
          lblErr.Text = "Please select file excel!";
       }

    }
    }
}
