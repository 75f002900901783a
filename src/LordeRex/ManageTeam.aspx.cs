/*
 * Admin page that lists team members in a grid filtered by two drop-downs and a search box. The
 * grid can be paged and sorted, rows can be reordered or deleted one by one, and status can be
 * changed in bulk. BindTeamGrid rebuilds the query filter from the controls on every call, reloads
 * through ObjTeamData, applies the saved sort, and fills summary counts of active, inactive and
 * home-page rows. ObjTeamData is one field whose properties carry the parameters of each data
 * call, so each caller sets them just before calling. Sort state sits in ViewState and a one-shot
 * message in Session["msg"].
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Component;


namespace CyleVio.LordeRex
{
    public partial class ManageTeam : System.Web.UI.Page
    {
        #region Variable
        Utility.ManageException ObjEx = new Utility.ManageException();
        Component.TeamData ObjTeamData = new Component.TeamData();
        #endregion
        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Response.Redirect(string) ends the response, so the rest of Page_Load is skipped
                // without an "Admin" session entry.
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindTeamGrid("", "");
            }

        }
        /// <summary>
        /// TeamType set here stays on ObjTeamData for the reload, while BindTeamGrid recomputes
        /// TeamName from both drop-downs.
        /// </summary>
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjTeamData.TeamType = DdTeamType.SelectedValue;
            BindTeamGrid("", "");

        }
        /// <summary>
        /// The TeamName set here is replaced inside BindTeamGrid, which reads DDType directly, so
        /// the grid follows the current selection either way.
        /// </summary>
        protected void DDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjTeamData.TeamName = DDType.SelectedValue;
            BindTeamGrid("", "");

        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjTeamData.UpdatedBy = txtSerachData.Text;
            BindTeamGrid("", "");
        }
        private void BindTeamGrid(string sortExp, string sortDir)
        {
            // Builds the filter passed in TeamName. DDType's value is taken as-is, then a TeamType
            // IN clause is added, joined by " and " when both are chosen. Example: DDType "A" and
            // DdTeamType "Lead" give "A and TeamType IN ('Lead')". DdTeamType alone gives
            // "TeamType IN ('Lead')". Single quotes in DdTeamType are doubled, so O'Neil becomes
            // 'O''Neil'.
            string sqldata = "";
            if (DDType.SelectedValue != "")
                sqldata = DDType.SelectedValue;
            if (DdTeamType.SelectedValue != "")
            {
                if (sqldata != "")
                    sqldata = sqldata + " and TeamType IN ('" + DdTeamType.SelectedValue.Replace("'", "''") + "')";
                else
                    sqldata =  "TeamType IN ('" + DdTeamType.SelectedValue.Replace("'", "''") + "')";
            }
            ObjTeamData.TeamName = sqldata;
             ObjTeamData.UpdatedBy = txtSerachData.Text;
            // The cast below relies on this call leaving a DataTable as DataSource and binding it;
            // Rows.Count is the count of the current page only.
            ObjTeamData.SelectAllTeam(GvTeam);
            if (GvTeam.Rows.Count == 0)
            {
                GvTeam.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable TemDt = (DataTable)GvTeam.DataSource;
                DataView dView = TemDt.DefaultView;

                // With no expression the source order is kept; otherwise the DataView sort reads
                // like "X asc" or "X desc".
                if (sortExp != string.Empty)
                {
                    dView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                GvTeam.DataSource = dView;
                GvTeam.DataBind();
                GvTeam.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // These filters are set after DataBind, so the grid still shows every row. ToTable
                // copies only the rows passing the current filter. The table must have
                // ActiveStatus and DisplayOnHome columns or the filter throws. The view keeps the
                // last filter set here.
                dView.RowFilter = "ActiveStatus=1";

                DataTable dtActiveData = dView.ToTable();

                dView.RowFilter = "ActiveStatus=0";

                DataTable dtInActiveData = dView.ToTable();

                DataTable dtDeleteData = dView.ToTable();

                dView.RowFilter = "DisplayOnHome=1";

                DataTable dtDisplayHomeData = dView.ToTable();

                // TemDt.Rows ignores RowFilter and paging, so this total covers every loaded row;
                // with 12 rows, 9 active, the literals show 12 and 9.
                ltrTotalData.Text = TemDt.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActiveData.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActiveData.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = dtDisplayHomeData.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no. of Team : " + TemDt.Rows.Count.ToString();

            }
        }
        #region Delete Data
        private void DeleteRecord(int TeamID)
        {
            try
            {
                ObjTeamData.TeamID = TeamID;
                int ReturnValue = ObjTeamData.DeletTeamByID();
                // A return of 547 is shown as related records existing, and the grid keeps its
                // current rows.
                if (ReturnValue == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #region GridView Events
        protected void GvTeam_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvTeam.PageIndex = e.NewPageIndex;
            BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        protected void GvTeam_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Edit leaves the page by redirect, with the row's CommandArgument as the ID query
            // value. Delete converts the argument to an int, and Convert.ToInt32 throws if it is
            // not numeric.
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-team?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int TeamID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(TeamID);
            }
        }
        /// <summary>
        /// The GridView raises this after RowCommand for a "Delete" command and throws if it goes
        /// unhandled while bound through DataSource; the handler rebinds with the saved sort.
        /// </summary>
        protected void GvTeam_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-team");
        }
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                String strDisplayOrder = string.Empty;
                // Walks only the rows of the current page and saves each row's order with its own
                // call, reading the ID and the text box from cell 2. Empty or non-numeric text
                // makes Convert.ToInt32 throw FormatException. Rows before it are already saved,
                // and the catch logs, rebinds and shows the message.
                for (int i = 0; i < GvTeam.Rows.Count; i++)
                {
                    HiddenField TeamID = (HiddenField)this.GvTeam.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvTeam.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    strDisplayOrder = txtDisplayOrder.Text;                    
                    ObjTeamData.TeamID = Convert.ToInt32(TeamID.Value);
                    ObjTeamData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjTeamData.UpdateTeamDisplayOrder();
                }
                BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #region Sort
        protected void GvTeam_Sorting(object sender, GridViewSortEventArgs e)
        {

            // The sortOrder read flips the stored direction; the clicked column is saved for later
            // rebinds after binding.
            BindTeamGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        public string sortOrder
        {

            // Each read toggles: "" or "asc" becomes "desc", "desc" becomes "asc". A click on
            // another column also toggles rather than starting over.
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
        /// <summary>
        /// Each recognised DDUpdateStatus value sends a keyword in TeamName and hdnIDData's value
        /// in UpdatedBy to UpdateStatusInBulkByAdmin. Only a return of 1 counts as success and
        /// reloads the grid, and any other value shows the error text. A value matching no branch
        /// makes no call.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int ReturnValue = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjTeamData.TeamName = "Active";
                ObjTeamData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTeamData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjTeamData.TeamName = "InActive";
                ObjTeamData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTeamData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                ObjTeamData.TeamName = "DisplayOnHome";
                ObjTeamData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTeamData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0")
            {
                ObjTeamData.TeamName = "RemoveDisplayOnHome";
                ObjTeamData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTeamData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjTeamData.TeamName = "InActive";
                ObjTeamData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTeamData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTeamGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            
            // Runs after every branch, including no match. Setting SelectedValue to "0" throws
            // ArgumentOutOfRangeException if the list has no item with that value.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }

        #endregion


    }
}
