/*
 * Admin list page for best selling reports. After the session check it fills a category dropdown,
 * then builds a filter string from the status and category dropdowns. It passes that string, with
 * the search text, to the BestSellingReportData component, which fills the grid. The bind method
 * then sorts the grid's DataTable view, rebinds it and counts rows by active status, audience flag
 * and home-page flag. Paging, sorting, row delete, search and both dropdowns all end in that one
 * bind, with the sort column and direction kept in ViewState. A single action button applies the
 * change chosen in DDUpdateStatus to the IDs held in a hidden field.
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
    /// Summary description for ManageBestSellingReportData
    /// </summary>
    public partial class ManageBestSellingReportData : Page
    {
        #region ClassInstance

        ManageException ObjEx = new ManageException();
        /// <summary>
        /// One component instance per request. Handlers set its properties right before each call.
        /// </summary>
        BestSellingReportData ObjBestSellingReportData = new BestSellingReportData();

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
                // A redirect with only a URL ends the response, so nothing below runs without an
                // Admin session value.
                Response.Redirect("/LordeRex/login");
            }

            ///Bind Error And Message Lable.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            // Cleared after reading, so a stored message shows on one load only.
            Session["msg"] = null;

            ///Bind Grid.
            if (!IsPostBack)
            {
                // Runs before the first bind, because the bind reads the category selection and
                // compares it with the placeholder value. The list is filled only on the first
                // load.
                BindDdBestSellingReportCategory();
                // Seeded so later ToString() calls on these keys do not hit a null entry.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                // An empty sort expression keeps the component's row order.
                BindBestSellingReportGrid("", "");
            }

            ///For Confirmation.........
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        #endregion

        #region BindDdBestSellingReportCategory

        /// <summary>
        /// Bind Best Selling Report Category
        /// </summary>
        private void BindDdBestSellingReportCategory()
        {
            BestSellingReportCategory ObjReport = new BestSellingReportCategory();
            // Items get the category name as text and the category ID as value.
            ObjReport.SelectAllBestSellingReportCategoryForDD(DdBestSellingReportCategory, "BestSellingReportCategoryName", "BestSellingReportCategoryID");
            // The placeholder at index 0 has value "0", which the bind treats as no category
            // filter.
            DdBestSellingReportCategory.Items.Insert(0, new ListItem("Select Category", "0"));
            ObjReport = null;
        }
        #endregion

        #region DdTeamType_SelectedIndexChanged

        /// <summary>
        /// Dropdown Index Changed for Status
        /// </summary>
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bind rebuilds the filter from both dropdowns itself, so the new choice takes
            // effect through the rebind.
            ObjBestSellingReportData.BestSellingReportTitle = DdTeamType.SelectedValue;
            BindBestSellingReportGrid("", "");
        }

        #endregion

        #region DdBestSellingReportCategory_SelectedIndexChanged

        /// <summary>
        /// Dropdown Index Changed for Best Selling Report Category
        /// </summary>
        protected void DdBestSellingReportCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rebind reads this selection again to build the category clause. The placeholder
            // "0" converts to 0.
            ObjBestSellingReportData.BestSellingReportCategoryID = Convert.ToInt32(DdBestSellingReportCategory.SelectedValue);
            BindBestSellingReportGrid("", "");
        }

        #endregion

        #region btnSearch_Click
        /// <summary>
        /// Button Search Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The search text travels in UpdatedBy. The rebind reads the text box again and
            // applies no sort.
            ObjBestSellingReportData.UpdatedBy = txtSerachData.Text;
            BindBestSellingReportGrid("", "");
        }
        #endregion

        #region BindBestSellingReportGrid

        /// <summary>
        /// Bind Best Selling Report Grid.
        /// </summary>
        private void BindBestSellingReportGrid(string sortExp, string sortDir)
        {
            string status = "";
            // The status dropdown's value is used as a ready-made filter condition. An empty value
            // adds no status condition.
            if (DdTeamType.SelectedValue != "")
                status = DdTeamType.SelectedValue;           
            // The category clause is added only for a real category, and Convert.ToInt32 keeps it
            // numeric. Status "S" with category 7 gives "S and BestSellingReportCategoryID In
            // (7)". No status with category 7 gives "BestSellingReportCategoryID In (7)". The
            // placeholder with no status leaves an empty string.
            if (DdBestSellingReportCategory.SelectedValue != "0")
            {
                if (status != "")
                    status = status + " and BestSellingReportCategoryID In (" + Convert.ToInt32(DdBestSellingReportCategory.SelectedValue) + ")";
                else
                    status = "BestSellingReportCategoryID In (" + Convert.ToInt32(DdBestSellingReportCategory.SelectedValue) + ")";
            }

            // The assembled condition travels in BestSellingReportTitle and the search text in
            // UpdatedBy.
            ObjBestSellingReportData.BestSellingReportTitle = status;
            ObjBestSellingReportData.UpdatedBy = txtSerachData.Text;
            // The component fills and binds the grid. The else branch casts its DataSource to
            // DataTable and depends on that type.
            ObjBestSellingReportData.SelectAllBestSellingReportByBestSellingReportCategoryIDorNot(GvBestSellingReportData);
           
            if (GvBestSellingReportData.Rows.Count == 0)
            {
                // With no rows, the grid and both panels are hidden, so the bulk action controls
                // are not rendered.
                GvBestSellingReportData.Visible = false;
                lblError.Text                   = "Record Not Found";
                lblTotalNoOFStore.Text          = "";
                PnlTotalData.Visible            = false;
                PnlAction.Visible               = false;
            }
            else
            {
                ///Bind Best Selling Report List
                DataTable dt    = (DataTable)GvBestSellingReportData.DataSource;
                // The DefaultView lets sorting and the counting filters below share one set of
                // rows without copying the table.
                DataView dv     = dt.DefaultView;

                if (sortExp != string.Empty)
                {
                    // Joins column and direction, for example "Col desc".
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                // Binding the sorted view shows that order. PageIndex, if a caller set it, selects
                // the page.
                GvBestSellingReportData.DataSource  = dv;
                GvBestSellingReportData.DataBind();
                GvBestSellingReportData.Visible     = true;
                lblError.Text                       = "";
                PnlTotalData.Visible                = true;
                PnlAction.Visible                   = true;

                // All five filters run after DataBind, so the grid keeps every row. Each ToTable
                // copies only the rows matching one filter for one count.
                dv.RowFilter = "ActiveStatus=1";
                DataTable dvActive = dv.ToTable();

                dv.RowFilter = "ActiveStatus=0";
                DataTable dvInActive = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dvUser = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dvPublic = dv.ToTable();

                dv.RowFilter = "DisplayOnHome=1";
                DataTable dvDisplayOnHome = dv.ToTable();

                // Counts cover the whole table, not one page, and they overlap. A row that is
                // active, has DisplayForUserOrPublic 0 and DisplayOnHome 1 adds one to the active,
                // user and home counts. For 10 rows with 6 active and 4 inactive, the first three
                // literals show 10, 6 and 4.
                ltrTotalData.Text         = dt.Rows.Count.ToString();
                ltrTotalActiveData.Text   = dvActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dvInActive.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = dvDisplayOnHome.Rows.Count.ToString();
                // DisplayForUserOrPublic 0 is counted as User and 1 as Public.
                ltrTotalUserData.Text     = dvUser.Rows.Count.ToString();
                ltrTotalPublicData.Text   = dvPublic.Rows.Count.ToString();
                lblTotalNoOFStore.Text    = "Total no of Best Selling Reports : " + dt.Rows.Count.ToString();
            }
        }
        #endregion

        #region DeleteRecord
        private void DeleteRecord(int BestSellingReportDataID)
        {
            int result  = 0;

            try
            {
                //Delete Best Selling Report.
                ObjBestSellingReportData.BestSellingReportID = BestSellingReportDataID;
                // A result of 547 is handled as the related-record case: the message is shown
                // without a rebind.
                result = ObjBestSellingReportData.DeleteBestSellingReportByBestSellingReportID();
                
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    // Rebinds with the saved column and direction so the order survives the
                    // delete.
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                // On an exception only its message is shown, and the grid stays unchanged.
                lblError.Text = ex.Message;            
            }
           
        }
        #endregion

        #region  GvBestSellingReportData_PageIndexChanging

        /// <summary>
        /// Page Index Changing.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewPageEventArgs</param>
        protected void GvBestSellingReportData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The index is set before binding, so the rebind renders the requested page.
            GvBestSellingReportData.PageIndex = e.NewPageIndex;
            BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region  GvBestSellingReportData_RowCommand

        /// <summary>
        /// Row Command.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewCommandEventArgs</param>
        protected void GvBestSellingReportData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // CommandArgument must be a whole number, since Convert.ToInt32 throws on other
                // text.
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
            if (e.CommandName == "Edit")
            {
                // Opens the add/update page for the row. The redirect ends the request.
                Response.Redirect("/LordeRex/addupd-best-selling-report?ID=" + e.CommandArgument.ToString());
            }
        }

        #endregion

        #region GvBestSellingReportData_RowDeleting

        /// <summary>
        /// Row Deleting.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewDeleteEventArgs</param>
        protected void GvBestSellingReportData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // RowDeleting follows RowCommand for a Delete command, so the record is already gone.
            // This handler only rebinds with the saved sort.
            BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region GvBestSellingReportData_Sorting

        /// <summary>
        /// Grid Sorting
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewSortEventArgs</param>
        protected void GvBestSellingReportData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction before binding. The first click after
            // load gives desc, the next asc, and so on.
            BindBestSellingReportGrid(e.SortExpression, sortOrder);
            // Saved after binding. Later rebinds reuse this column with the direction already
            // stored.
            ViewState["sortExp"] = e.SortExpression;
        }
        /// <summary>
        /// Every read of the getter toggles ViewState["sortOrder"] and returns the new value.
        /// Rebinds read the key directly, so they do not flip it.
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

        #region btnAdd_Click

        /// <summary>
        /// Button Add Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-best-selling-report");
        }
        #endregion
        #region btnAction_Click

        /// <summary>
        /// Button Action Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int result = 0;

            // Each branch compares DDUpdateStatus with a different fixed value, so at most one
            // branch runs per click. A value matching none, such as "0", sends nothing.
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                // The action keyword travels in BestSellingReportTitle and the hidden field's IDs
                // in UpdatedBy. Only a result of 1 means success and triggers a rebind.
                ObjBestSellingReportData.BestSellingReportTitle = "Active";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                // Same flow as the Active branch, with the InActive keyword.
                ObjBestSellingReportData.BestSellingReportTitle = "InActive";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjBestSellingReportData.BestSellingReportTitle = "User";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }                      
            if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjBestSellingReportData.BestSellingReportTitle = "Public";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                // Same flow again, with the DisplayOnHome keyword.
                ObjBestSellingReportData.BestSellingReportTitle = "DisplayOnHome";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0")
            {
                // Same flow again, with the RemoveDisplayOnHome keyword.
                ObjBestSellingReportData.BestSellingReportTitle = "RemoveDisplayOnHome";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjBestSellingReportData.BestSellingReportTitle = "InActive";
                ObjBestSellingReportData.UpdatedBy             = hdnIDData.Value;
                result = ObjBestSellingReportData.UpdateStatusInBulkByAdmin();

                if (result == 1)
                {
                    BindBestSellingReportGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
                   
            // Both are reset after any branch, whether it worked or not, so the next click needs a
            // fresh row selection and action.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
        #endregion
    }
}
