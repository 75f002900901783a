/*
 * Admin list page for best selling report categories. After a session login check, the
 * BestSellingReportCategory component fills the grid, and the bind method reuses the grid's
 * DataTable to sort it, rebind it and count active and inactive rows. Paging, sorting, row delete,
 * search, status filter and display-order saves all change component properties or the grid, then
 * call that same bind method. The sort column and direction live in ViewState across postbacks:
 * Page_Load seeds them on the first request and every rebind reads them back. The bulk active,
 * inactive and delete buttons take the selected IDs from a hidden field and report the outcome in
 * lblMsg or lblError.
 */
namespace CyleVio.LordeRex
{
    #region NameSpaces

    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Component;
    using Utility;

    #endregion

    /// <summary>
    /// Summary description for ManageBestSellingReportCategory
    /// </summary>
    public partial class ManageBestSellingReportCategory : Page
    {
        #region ClassInstance

        /// <summary>
        /// Error publisher, called only when saving display orders fails.
        /// </summary>
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// One component instance per request. Handlers set the properties a call needs just before
        /// making it.
        /// </summary>
        BestSellingReportCategory ObjCategory = new BestSellingReportCategory();

        #endregion

        #region Page_Load

        /// <summary>
        /// Admin Login Check.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///If Admin not Login then it goto Admin login page.
            if (Session["Admin"] == null)
            {
                // Response.Redirect with only a URL ends the response, so nothing below runs for a
                // visitor without an Admin session value.
                Response.Redirect("/LordeRex/login");
            }

            ///Bind Error And Message Lable.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            // Cleared right after reading, so a message left in the session appears on one page
            // load only.
            Session["msg"] = null;

            ///Bind Grid.
            if (!IsPostBack)
            {
                // Both keys are seeded with empty strings on the first load, because later rebinds
                // call ToString() on them and would throw on a missing, null entry.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"]   = "";
                // An empty sort expression leaves rows in the order the component returns them.
                BindBestSellingReportCategoryGrid("", "");
            }

            ///For Confirmation.........
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            // The client script pagestatuscheck() gates all three bulk buttons. When onclick
            // returns false the submit is cancelled, so the server handler never runs.
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        #endregion

        #region DdTeamType_SelectedIndexChanged
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bind method reads the dropdown again itself, so the new choice takes effect
            // through the rebind, which starts unsorted.
            ObjCategory.BestSellingReportCategoryName = DdTeamType.SelectedValue;
            BindBestSellingReportCategoryGrid("", "");
        }
        #endregion

        #region btnSearch_Click

        /// <summary>
        /// Search Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The search text travels in UpdatedBy. The rebind reads the text box again and
            // applies no sort.
            ObjCategory.UpdatedBy = txtSerachData.Text;          
            BindBestSellingReportCategoryGrid("", "");
        }

        #endregion

        #region BindBestSellingReportCategoryGrid

        /// <summary>
        /// Bind Best Selling Report Category.
        /// </summary>
        private void BindBestSellingReportCategoryGrid(string sortExp, string sortDir)
        {         
            // Both filters are read from the controls on every bind, so paging, delete and sort
            // rebinds keep the current status choice and search text.
            ObjCategory.BestSellingReportCategoryName = DdTeamType.SelectedValue;
            ObjCategory.UpdatedBy                    = txtSerachData.Text;
            // The component fills and binds the grid itself. The else branch casts the grid's
            // DataSource to DataTable and depends on the component leaving one there.
            ObjCategory.SelectAllBestSellingReportCategory(GvBestSellingReportCategory);

            ///If Record Not Found
            if (GvBestSellingReportCategory.Rows.Count == 0)
            {
                // With no rows, the grid, the totals panel and the bulk-action panel are all
                // hidden, so no bulk button is rendered for an empty list.
                GvBestSellingReportCategory.Visible = false;
                lblError.Text                       = "Record Not Found";
                lblTotalNoOFStore.Text              = "";
                PnlTotalData.Visible                = false;
                PnlAction.Visible                   = false;
            }
            else
            {
                ///Bind Best Selling Report Category Data In Grid.
                DataTable dt = (DataTable)GvBestSellingReportCategory.DataSource;
                // The table's DefaultView lets the sort and the status filters below work on the
                // same rows without copying the table.
                DataView dv  = dt.DefaultView;

                if (sortExp != string.Empty)
                {
                    // Joins column and direction, for example an expression "Col" with direction
                    // "asc" gives "Col asc".
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                // Binding the view instead of the table makes the grid show the sorted order. The
                // PageIndex set by a caller picks the page shown.
                GvBestSellingReportCategory.DataSource = dv;
                GvBestSellingReportCategory.DataBind();
                GvBestSellingReportCategory.Visible    = true;
                lblError.Text                          = "";
                PnlTotalData.Visible                   = true;
                PnlAction.Visible                      = true;

                // The filters are set after DataBind, so the grid has already taken every row.
                // Each ToTable copies only the rows passing the current filter.
                dv.RowFilter = "ActiveStatus = 1";
                DataTable dvActive = dv.ToTable();

                dv.RowFilter = "ActiveStatus = 0";
                DataTable dvInActive = dv.ToTable();

                // Totals count the whole table, not the visible page. For 12 rows with 9 at
                // ActiveStatus 1 and 3 at 0, the literals show 12, 9 and 3. A row with any other
                // status value is in neither count.
                ltrTotalData.Text          = dt.Rows.Count.ToString();
                ltrTotalActiveData.Text    = dvActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text  = dvInActive.Rows.Count.ToString();
                lblTotalNoOFStore.Text  = "Total no of Best Selling Report Category : " + dt.Rows.Count.ToString();
            }
        }

        #endregion

        #region DeleteRecord
        private void DeleteRecord(int BestSellingReportCategoryID)
        {
            try
            {
                //Delete Best Selling Report Category.
                ObjCategory.BestSellingReportCategoryID = BestSellingReportCategoryID;
                // A result of 547 is handled as the related-record case: the message is shown and
                // the grid is not rebound.
                int result = ObjCategory.DeletBestSellingReportCategoryByID();
                                              
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    // Rebinds with the saved column and direction so the list keeps its order
                    // after the row goes.
                    BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                // On an exception only its message is shown, and the grid stays as it was.
                lblError.Text = ex.Message;            
            }
        }
        #endregion

        #region  GvBestSellingReportCategory_PageIndexChanging

        /// <summary>
        /// Page Index Changing.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewPageEventArgs</param>
        protected void GvBestSellingReportCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new index is set before binding, so DataBind renders that page of the freshly
            // loaded rows.
            GvBestSellingReportCategory.PageIndex = e.NewPageIndex;
            BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region  GvBestSellingReportCategory_RowCommand

        /// <summary>
        /// Row Command.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewCommandEventArgs</param>
        protected void GvBestSellingReportCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // Edit opens the add/update page with the row's CommandArgument as ID. The
                // redirect ends the request.
                Response.Redirect("/LordeRex/addupd-best-selling-report-category?ID=" + e.CommandArgument.ToString());
            }
            if (e.CommandName == "Delete")
            {
                // CommandArgument must hold a whole number, since Convert.ToInt32 throws on other
                // text.
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
        }

        #endregion

        #region GvBestSellingReportCategory_RowDeleting

        /// <summary>
        /// Row Deleting.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewDeleteEventArgs</param>
        protected void GvBestSellingReportCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The grid raises RowDeleting for a Delete command after RowCommand has already run
            // DeleteRecord. This handler only rebinds with the saved sort.
            BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region btnAdd_Click

        /// <summary>
        /// Add Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-best-selling-report-category");
        }

        #endregion

        #region btnUpdateOrder_Click

        /// <summary>
        /// Update Order Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            //Bind Category ID And DisplayOrder.
            try
            {   
                string display = string.Empty;
                // Each row on the current page is saved with its own call. If a later row holds
                // bad input, rows before it keep their new order and the rest are not saved.
                for (int i = 0; i < GvBestSellingReportCategory.Rows.Count; i++)
                {
                     // Both controls are looked up in the third cell (index 2), so the template
                     // column must stay at that position.
                     HiddenField hdfID = (HiddenField)GvBestSellingReportCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                     TextBox txtDisplay = (TextBox)GvBestSellingReportCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                     display = txtDisplay.Text;

                     ObjCategory.BestSellingReportCategoryID = Convert.ToInt32(hdfID.Value);
                     // Convert.ToInt32 throws FormatException on blank or non-numeric text, which
                     // sends control to the catch below.
                     ObjCategory.DisplayOrder = Convert.ToInt32(txtDisplay.Text);
                    ObjCategory.UpdateBestSellingReportCategoryDisplayOrder();                  
                }
                BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // The failure is published, the grid is rebound with the saved sort, and the
                // exception message goes to lblError.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Grid Sorting

        /// <summary>
        /// Grid Sorting
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewSortEventArgs</param>
        protected void GvBestSellingReportCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction before the bind runs, so repeated
            // clicks alternate. The first click after load gives desc, because the seeded empty
            // string is not "desc"; the next click gives asc.
            BindBestSellingReportCategoryGrid(e.SortExpression, sortOrder);
            // Stored after binding. Later rebinds reuse this column with whatever direction
            // sortOrder left in ViewState.
            ViewState["sortExp"] = e.SortExpression;
        }
        /// <summary>
        /// The getter toggles ViewState["sortOrder"] between asc and desc and returns the new
        /// value, so every read changes state. Rebinds read the ViewState key directly and keep the
        /// direction.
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
            set
            {
                ViewState["sortOrder"] = value;
            }
        }
        #endregion

        #region btnActive_Click

        /// <summary>
        /// Button Active Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnActive_Click(object sender, EventArgs e)
        {
            int result = 0;

            // The action keyword travels in BestSellingReportCategoryName and the hidden field's
            // IDs in UpdatedBy. Only a result of 1 counts as success and triggers a rebind.
            ObjCategory.BestSellingReportCategoryName = "Active";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();

            if (result == 1)
            {
                BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";

            // Cleared after the attempt, whether it worked or not, so the next action starts with
            // no IDs.
            hdnIDData.Value = "";
        }
        #endregion

        #region btnInActive_Click

        /// <summary>
        /// Button InActive Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int result = 0;

            // Same flow as btnActive_Click, with the InActive keyword.
            ObjCategory.BestSellingReportCategoryName = "InActive";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();

            if (result == 1)
            {
                BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";

            hdnIDData.Value = "";
        }
        #endregion

        #region btnDelete_Click

        /// <summary>
        /// Button Delete Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int result = 0;

            // Same flow with the Delete keyword. Any result other than 1 is reported as related
            // records existing.
            ObjCategory.BestSellingReportCategoryName = "Delete";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();

            if (result == 1)
            {
                BindBestSellingReportCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";
        }
        #endregion
    }
}
