/*
 * Admin page for listing, filtering, sorting, paging, deleting and bulk-updating workshop records.
 * The logged-in admin is checked on every request. Every change of filter, search, page, sort or
 * status ends in BindWorkshopDataGrid, which rebuilds the filter from the drop-downs and search
 * box, fetches rows into the grid and refreshes the totals panel. Sort column and direction are
 * kept in ViewState so that paging, deleting and bulk actions can re-bind with the same order.
 * ObjWorkshopData is a per-request carrier whose properties are set just before each data call.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Utility;
using Component;
using System.Data;
using System.Net.Mail;

namespace CyleVio.LordeRex
{
    public partial class ManageWorkshopData : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// A new page instance serves each request, so these properties hold only what the current
        /// handler assigned before its call.
        /// </summary>
        WorkshopData ObjWorkshopData = new WorkshopData();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response, so nothing below runs for a visitor
            // without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Shows a message left in Session by another page, then clears it so it appears once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                BindDdWorkshopCategory();
                // Empty strings let the sortOrder getter and the ToString calls below work on
                // first use; a null entry would throw.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindWorkshopDataGrid("","");
            }
            // The client function's return value decides whether the action postback is sent at
            // all.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        /// <summary>
        /// BindWorkshopDataGrid reads both drop-downs itself, so the grid reflects the new
        /// selection.
        /// </summary>
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjWorkshopData.WorkshopTitle = DdTeamType.SelectedValue;
            BindWorkshopDataGrid("", "");
        }
        private void BindDdWorkshopCategory()
        {
            WorkshopCategory ObjWorkshopCategory = new WorkshopCategory();
            ObjWorkshopCategory.SelectAllWorkshopCategoryForDD(DdWorkshopCategory, "WorkshopCategoryName", "WorkshopCategoryID");
            // The "0" entry is the no-category choice that BindWorkshopDataGrid skips when
            // building the filter.
            DdWorkshopCategory.Items.Insert(0, new ListItem("Select Category", "0"));
            ObjWorkshopCategory = null;
        }
        protected void DdWorkshopCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjWorkshopData.WorkshopCategoryID =Convert.ToInt32(DdWorkshopCategory.SelectedValue);
            BindWorkshopDataGrid("", "");
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjWorkshopData.UpdatedBy = txtSerachData.Text;
            BindWorkshopDataGrid("", "");
        }
        /// <summary>
        /// Builds the filter, loads rows, applies the sort, binds, then counts active, inactive,
        /// public and user rows for the totals panel; sortExp empty means unsorted.
        /// </summary>
        private void BindWorkshopDataGrid(string sortExp, string sortDir)
        {
            string FilterCon = ""; 
            // The team-type value is used directly as a filter fragment; the category clause is
            // then appended to it.
            if (DdTeamType.SelectedValue != "")
                FilterCon = DdTeamType.SelectedValue;
            if (DdWorkshopCategory.SelectedValue != "0")
            {
                // Example: team type "X" with category 5 gives "X and WorkshopCategoryID IN (5)",
                // while category 5 alone gives "WorkshopCategoryID IN (5)".
                if (FilterCon != "")
                    FilterCon = FilterCon + " and WorkshopCategoryID IN (" + Convert.ToInt32(DdWorkshopCategory.SelectedValue) + ")";
                else
                    FilterCon = "WorkshopCategoryID IN (" + Convert.ToInt32(DdWorkshopCategory.SelectedValue) + ")";
            }
            ObjWorkshopData.WorkshopTitle = FilterCon; 
            ObjWorkshopData.UpdatedBy = txtSerachData.Text;
            ObjWorkshopData.SelectAllWorkshopByWorkshopCategoryIDorNot(GvWorkshopData);
            // No rows hides the grid, totals and action panels and shows the not-found text.
            if (GvWorkshopData.Rows.Count == 0)
            {
                GvWorkshopData.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                // The cast requires the data call to have set a DataTable as DataSource; any other
                // type throws InvalidCastException.
                DataTable dataTable = (DataTable)GvWorkshopData.DataSource;
                DataView dataView = dataTable.DefaultView;
                if (sortExp != string.Empty)
                {
                    // Example: sortExp "WorkshopTitle" with sortDir "desc" gives Sort
                    // "WorkshopTitle desc".
                    dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvWorkshopData.DataSource = dataView;
                // Binding happens before the RowFilter changes below, so the grid shows every
                // fetched row while the filters are used only for counting.
                GvWorkshopData.DataBind();
                GvWorkshopData.Visible = true;
                lblError.Text = "";
                PnlAction.Visible = true;
                PnlTotalData.Visible = true;
                dataView.RowFilter = "ActiveStatus=1";
                DataTable dataTableActive = dataView.ToTable();
                dataView.RowFilter = "ActiveStatus=0";
                DataTable dataTableInactive = dataView.ToTable();
                dataView.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dataTablePublicData = dataView.ToTable();
                dataView.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dataTableUserData = dataView.ToTable();
                // The total comes from the unfiltered table, so it equals the grid's row count.
                ltrTotalData.Text = dataTable.Rows.Count.ToString();
                ltrTotalActiveData.Text = dataTableActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dataTableInactive.Rows.Count.ToString();
                ltrTotalUserData.Text = dataTableUserData.Rows.Count.ToString();
                ltrTotalPublicData.Text = dataTablePublicData.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no of Workshop : " + dataTable.Rows.Count.ToString();
            }
        }

        private void DeleteRecord(int WorkshopDataID)
        {
            int Result = 0;
            try
            {
                ObjWorkshopData.WorkshopID = WorkshopDataID;
                Result = ObjWorkshopData.DeleteWorkshopByWorkshopID();
                // A result of 547 is shown as related records existing and leaves the grid as it
                // is; any other result counts as success and re-binds.
                if (Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void GvWorkshopData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.GvWorkshopData.PageIndex = e.NewPageIndex;
            // Reads ViewState directly, not the sortOrder property, because reading the property
            // would flip the direction.
            BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvWorkshopData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // A CommandArgument that is not numeric throws FormatException here.
                int WorkshopDataID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(WorkshopDataID);
            }
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-workshop?ID=" + e.CommandArgument);
            }
        }
        /// <summary>
        /// Handling RowDeleting keeps the GridView from throwing for an unhandled delete event when
        /// it has no data source control.
        /// </summary>
        protected void GvWorkshopData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        protected void GvWorkshopData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction, so each header click alternates; the
            // first click sorts "desc". The direction is shared across columns.
            BindWorkshopDataGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        /// <summary>
        /// Each get toggles ViewState["sortOrder"] ("desc" becomes "asc", anything else becomes
        /// "desc") and returns the new value.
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
       
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-workshop");
        }

        /// <summary>
        /// Sends the selected status keyword in WorkshopTitle and the ids held in hdnIDData in
        /// UpdatedBy; a return of 1 counts as success and re-binds with the saved sort.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int intActionresult = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjWorkshopData.WorkshopTitle = "Active";
                ObjWorkshopData.UpdatedBy = hdnIDData.Value;
                intActionresult = ObjWorkshopData.UpdateStatusInBulkByAdmin();
                if (intActionresult == 1)
                {
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjWorkshopData.WorkshopTitle = "InActive";
                ObjWorkshopData.UpdatedBy = hdnIDData.Value;
                intActionresult = ObjWorkshopData.UpdateStatusInBulkByAdmin();
                if (intActionresult == 1)
                {
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjWorkshopData.WorkshopTitle = "User";
                ObjWorkshopData.UpdatedBy = hdnIDData.Value;
                intActionresult = ObjWorkshopData.UpdateStatusInBulkByAdmin();
                if (intActionresult == 1)
                {
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjWorkshopData.WorkshopTitle = "Public";
                ObjWorkshopData.UpdatedBy = hdnIDData.Value;
                intActionresult = ObjWorkshopData.UpdateStatusInBulkByAdmin();
                if (intActionresult == 1)
                {
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjWorkshopData.WorkshopTitle = "InActive";
                ObjWorkshopData.UpdatedBy = hdnIDData.Value;
                intActionresult = ObjWorkshopData.UpdateStatusInBulkByAdmin();
                if (intActionresult == 1)
                {
                    BindWorkshopDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Resetting both controls clears the selection after any branch; setting SelectedValue
            // needs an item with value "0" in DDUpdateStatus, or it throws
            // ArgumentOutOfRangeException.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
    }
}
