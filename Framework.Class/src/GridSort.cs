/*
 * Keeps a multi-column sort order for a DataGrid in the grid's "SortExpression" attribute, as a
 * comma-terminated list such as "Name ASC,Age DESC,". GetSortExpression runs on a sort click and
 * moves the clicked column through ASC, DESC and removal, with ModifySortExpression rewriting the
 * list. DisplaySortedData trims the final comma, sorts a DataView of the table by the list and
 * binds the grid. DisplaySortOrderImages marks each sorted column with an arrow and its 1-based
 * rank, found by SearchSortExpression.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace Framework.Class
{
    public class GridSort
    {
        /// <summary>
        /// A column not yet in the list is appended as ASC, so clicking Age when the list is "Name
        /// ASC," gives "Name ASC,Age ASC,". A listed column goes to ModifySortExpression. The
        /// result is stored back on the grid so the next postback continues from it.
        /// </summary>
        public string GetSortExpression(DataGrid dg, DataGridSortCommandEventArgs e)
        {
            string[] sortColumns = null;
            string sortExpression = dg.Attributes["SortExpression"];

            if (sortExpression != string.Empty)
            {
                sortColumns = sortExpression.Split(",".ToCharArray());
            }

            // Only exact "col ASC" or "col DESC" entries count, so a column whose name merely
            // starts with the clicked one is not treated as present.
            if (sortColumns != null &&
                    (Array.IndexOf(sortColumns, e.SortExpression + " ASC") >= 0 ||
                     Array.IndexOf(sortColumns, e.SortExpression + " DESC") >= 0))
                sortExpression = ModifySortExpression(sortColumns, e.SortExpression);
            else
                sortExpression = sortExpression + e.SortExpression + " ASC,";

            dg.Attributes["SortExpression"] = sortExpression;
            return sortExpression;
        }

        /// <summary>
        /// Moves the clicked entry one step in place: ASC becomes DESC, and DESC is cleared to
        /// null, which string.Join writes as nothing. Other entries keep their order.
        /// </summary>
        private string ModifySortExpression(string[] sortColumns, string sortExpression)
        {
            string ascSortExpression = sortExpression + " ASC";
            string descSortExpression = sortExpression + " DESC";
            for (int i = 0; i < sortColumns.Length; i++)
            {
                if (ascSortExpression.Equals(sortColumns[i]))
                {
                    sortColumns[i] = descSortExpression;
                }
                else if (descSortExpression.Equals(sortColumns[i]))
                {
                    Array.Clear(sortColumns, i, 1);
                }
            }
            // Replace and TrimStart remove the empty slot left by a cleared entry. For example,
            // ["Name DESC","Age ASC",""] with Name clicked joins to ",Age ASC," and returns "Age
            // ASC,". A list of "Name DESC," with Name clicked returns "", which drops the sort.
            return string.Join(",", sortColumns).Replace(",,", ",").TrimStart(",".ToCharArray());
        }

        /// <summary>
        /// Works on each cell whose first control is a LinkButton, taking the button's
        /// CommandArgument as the column name. Cells of unsorted columns are left as they are.
        /// </summary>
        public void DisplaySortOrderImages(string sortExpression, DataGridItem dgItem)
        {
            if (sortExpression != "")
            {
                string[] sortColumns = sortExpression.Split(",".ToCharArray());
                for (int i = 0; i < dgItem.Cells.Count; i++)
                {
                    if (dgItem.Cells[i].Controls.Count > 0 &&
                        dgItem.Cells[i].Controls[0] is LinkButton)
                    {
                        string sortColumn = ((LinkButton)dgItem.Cells[i].Controls[0]).CommandArgument;
                        string sortOrder;
                        int sortOrderNo;

                        SearchSortExpression(sortColumns, sortColumn, out sortOrder, out sortOrderNo);
                        if (sortOrderNo > 0)
                        {
                            // For "Age DESC" in second place, the cell gets the descending image
                            // followed by the text 2.
                            if (sortOrder.Equals("ASC"))
                            {
                                Image sortImage = new Image();
                                sortImage.ImageUrl = "~/images/sortascending.gif";
                                dgItem.Cells[i].Controls.Add(sortImage);
                                Literal literal = new Literal();
                                literal.Text = sortOrderNo.ToString();
                                dgItem.Cells[i].Controls.Add(literal);
                            }
                            else if (sortOrder.Equals("DESC"))
                            {
                                Image sortImage = new Image();
                                sortImage.ImageUrl = "~/images/sortdescending.gif";
                                dgItem.Cells[i].Controls.Add(sortImage);
                                Literal literal = new Literal();
                                literal.Text = sortOrderNo.ToString();
                                dgItem.Cells[i].Controls.Add(literal);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches the column name followed by a space, so "Name" does not match "NameFull ASC".
        /// The trimmed rest of the entry is the direction, and the rank is the 1-based position,
        /// with -1 meaning not sorted. The loop does not stop at a match, so a repeated column
        /// reports its last position.
        /// </summary>
        private void SearchSortExpression(string[] sortColumns, string sortColumn,
                                           out string sortOrder, out int sortOrderNo)
        {
            sortOrder = "";
            sortOrderNo = -1;
            for (int i = 0; i < sortColumns.Length; i++)
            {
                if (sortColumns[i].StartsWith(sortColumn + " "))
                {
                    sortOrderNo = (i + 1);
                    sortOrder = sortColumns[i].Substring(sortColumn.Length).Trim();
                }
            }
        }

        /// <summary>
        /// Returns "Sort Order: " plus the trimmed list, "" when nothing is sorted, or the message
        /// of any exception raised while sorting or binding, instead of throwing.
        /// </summary>
        public string DisplaySortedData(DataTable dt, DataGrid dg, string sortExpression)
        {
            try
            {
                try
                {
                    sortExpression = sortExpression.TrimEnd(",".ToCharArray());
                }
                catch
                {
                    // A null expression makes TrimEnd throw. The attribute is then reset to "" and
                    // the grid is bound unsorted.
                    dg.Attributes.Add("SortExpression", "");
                    sortExpression = dg.Attributes["SortExpression"];
                    sortExpression = sortExpression.TrimEnd(",".ToCharArray());
                }

                DataView dv = new DataView(dt);
                dv.Sort = sortExpression;
                dg.DataSource = dv;
                dg.DataBind();
                if (sortExpression != string.Empty)
                {
                    string displaySort = "Sort Order: " + sortExpression;
                    return displaySort;
                }
                else
                    return "";
            }
            catch (Exception ex)
            { return ex.Message; }
        }
    }
}
