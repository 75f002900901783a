/*
 * Shows an admin-only grid of subscription records that can be paged, sorted, deleted row by row
 * and exported to a spreadsheet file. Each view change goes through BindSubscriptionGrid, which
 * reloads the data, applies the saved sort to the table's DataView and rebinds. The sort column
 * and direction live in ViewState under "sortExp" and "sortOrder". Page_Load seeds both with empty
 * strings on the first request, and the postback handlers call ToString on them, so they rely on
 * that seeding. A message left in Session["msg"] is shown once and then cleared.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using Component;
using System.Data.OleDb;

namespace CyleVio.LordeRex
{
    public partial class ManageSubscribe : System.Web.UI.Page
    {
        #region Variable
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Utility.ManageException ObjEx = new Utility.ManageException();
        Component.Subscribe ObjSubccribe = new Component.Subscribe();
        #endregion
        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so nothing below runs for a request
            // without an "Admin" session entry.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Convert.ToString turns a missing entry into an empty string, which clears the label
            // when there is no message.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindSubscriptionGrid("", "");
            }

        }
        private void BindSubscriptionGrid(string sortExp, string sortDir)
        {

            // The cast below relies on this call leaving a DataTable in DataSource with its rows
            // already bound; Rows.Count here counts only the rows of the current page.
            ObjSubccribe.SelectAllSubscriptiondata(GvSubscription);
            if (GvSubscription.Rows.Count == 0)
            {
                GvSubscription.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFRow.Text = "";
                btnDownload.Visible = false;
            }
            else
            {
                DataTable dt = (DataTable)GvSubscription.DataSource;
                DataView dv = dt.DefaultView;
                // An empty sortExp keeps the order of the source; otherwise a sort expression X
                // with direction "desc" gives the DataView sort "X desc".
                if (sortExp != string.Empty)
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                GvSubscription.DataSource = dv;
                GvSubscription.DataBind();
                btnDownload.Visible = true;
                GvSubscription.Visible = true;
                lblError.Text = "";
                // The label counts all rows of the table, not just the visible page; a count of
                // exactly 1 gets the singular wording.
                if (dt.Rows.Count > 1)
                    lblTotalNoOFRow.Text = "The total number of rows available are : " + dt.Rows.Count.ToString();
                else
                    lblTotalNoOFRow.Text = "The total number of row available is : " + dt.Rows.Count.ToString();
            }
        }
        #region Delete Data
        private void DeleteRecord(int SubscribeID)
        {
            try
            {
                ObjSubccribe.SubscribeID = SubscribeID;
                int ReturnValue = ObjSubccribe.DeleteSubscriptionDataBySubscriptionID();
                // A return of 547 is reported as related records existing, and the grid is not
                // reloaded.
                if (ReturnValue == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindSubscriptionGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());

                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
        protected void GvSubscription_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvSubscription.PageIndex = e.NewPageIndex;
            BindSubscriptionGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        protected void GvSubscription_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                int SubscribeID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(SubscribeID);
            }
        }
        /// <summary>
        /// A "Delete" command makes the GridView raise RowDeleting after RowCommand. With the grid
        /// bound through DataSource, an unhandled RowDeleting throws, so this handler exists and
        /// only rebinds with the saved sort.
        /// </summary>
        protected void GvSubscription_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindSubscriptionGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            if (GvSubscription.Rows.Count > 0)
            {
                // The export runs its own query rather than reading the grid. Its first table is
                // stored in ViewState["Data"] and read back, then the "sno" column is removed;
                // Columns.Remove throws if that column is missing.
                DataSet DsSubscribers = ObjSubccribe.ExportEmailIDsintoExcel();
                ViewState["Data"] = DsSubscribers.Tables[0];
                DataTable TemDt = (DataTable)ViewState["Data"];

                    TemDt.Columns.Remove("sno");         

                     ObjComm.ExportGridView(TemDt, "DALTAVO-subscribe-data");
            }
            else
                lblError.Text = "No record(s) to export";
        }

        #region Sort 
        protected void GvSubscription_Sorting(object sender, GridViewSortEventArgs e)
        {

            // Reading sortOrder flips the stored direction before it is passed in, and the new
            // expression is saved only after binding.
            BindSubscriptionGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        /// <summary>
        /// The getter changes state on every read. "" or "asc" becomes "desc", and "desc" becomes
        /// "asc". The flip happens even when a different column is clicked, so direction is not
        /// reset per column.
        /// </summary>
        public string sortOrder
        {

            get
            {
                if (ViewState["sortOrder"].ToString() == "desc")
                    ViewState["sortOrder"] = "asc";
                else
                    ViewState["sortOrder"] = "desc";
                return ViewState["sortOrder"].ToString();
            }
            set { ViewState["sortOrder"] = value; }
        }
        #endregion
        #endregion
    }

}
