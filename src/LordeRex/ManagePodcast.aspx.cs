/*
 * Lists podcasts for a signed-in admin in a sortable, pageable GridView, filtered by a drop-down
 * and a search box, and shows totals by status. The admin can also delete one row, save display
 * orders or apply a bulk status change. Every view change goes through BindPodcastGrid, which has
 * PodcastData fill the grid and then rebinds it through a sorted DataView. The sort column and
 * direction are kept in ViewState under "sortExp" and "sortOrder". Both are set to empty strings
 * on first load because every rebind calls ToString on them. Results go to lblMsg and failures to
 * lblError.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public class ManagePodcast : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected HtmlGenericControl PnlTotalData;
        protected Literal ltrTotalData;
        protected Literal ltrTotalActiveData;
        protected Literal ltrTotalInActiveData;
        protected Literal ltrDisplayOnHomeData;
        protected Literal ltrTotalPublicData;
        protected Literal ltrTotalUserData;
        protected DropDownList DdTeamType;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvPodcast;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected DropDownList DDUpdateStatus;
        protected Button btnAction;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        private ManageException ObjEx = new ManageException();
        /// <summary>
        /// Carries the filters: PodcastName holds the drop-down value and UpdatedBy the search
        /// text. btnAction_Click reuses both properties for the action name and the selected IDs.
        /// </summary>
        private PodcastData ObjPodcastData = new PodcastData();

        #region ===============Page Load========================
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Response.Redirect(string) ends the response, so without an admin session nothing
            // below it runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Session["msg"] is shown once and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!Page.IsPostBack)
            {
                // Must run before any postback handler reads these keys, since they call ToString
                // on them without a null check.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindPodcastGrid("", "");
            }
            // Re-added on every request; the button posts back only when the client-side
            // pagestatuscheck returns true.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }
        #endregion

        #region ====================== Search Operations ==========================================

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // BindPodcastGrid sets both filters from the controls again, so this assignment is
            // repeated there; a search always starts unsorted.
            ObjPodcastData.UpdatedBy = txtSerachData.Text;
            BindPodcastGrid("", "");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjPodcastData.PodcastName = DdTeamType.SelectedValue;
            BindPodcastGrid("", "");
        }
        #endregion

        #region ================================= BindPodcastGrid =================================
        /// <summary>
        /// Relies on SelectAllPodcast binding GvPodcast and leaving a DataTable in its DataSource,
        /// because the row count is read from that first bind. The table's DefaultView is then
        /// sorted and bound again.
        /// </summary>
        private void BindPodcastGrid(string sortExp, string sortDir)
        {
            ObjPodcastData.PodcastName = DdTeamType.SelectedValue;
            ObjPodcastData.UpdatedBy = txtSerachData.Text;
            ObjPodcastData.SelectAllPodcast(GvPodcast);
            if (GvPodcast.Rows.Count == 0)
            {
                GvPodcast.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dtPodcast = (DataTable)GvPodcast.DataSource;
                DataView myView = dtPodcast.DefaultView;
                // Example: sortExp "PodcastName" with sortDir "desc" sets Sort to "PodcastName
                // desc"; an empty expression keeps the query order.
                if (sortExp != string.Empty)
                {
                    myView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvPodcast.DataSource = myView;
                GvPodcast.DataBind();

                GvPodcast.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The counters reuse the view after DataBind, so changing RowFilter does not alter
                // the rows already rendered. Each ToTable copies only the rows passing the current
                // filter. The result must have the ActiveStatus, DisplayForUserOrPublic and
                // DisplayOnHome columns, or the filter expression fails.
                myView.RowFilter = "ActiveStatus=1";
                DataTable dtActive = myView.ToTable();
                myView.RowFilter = "ActiveStatus=0";
                DataTable dtInActive = myView.ToTable();

                myView.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dtPublic = myView.ToTable();
                myView.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dtUser = myView.ToTable();

                myView.RowFilter = "DisplayOnHome=1";
                DataTable DisplayOnHome = myView.ToTable();



                // Totals count every row returned by the query, not just the rows on the grid's
                // current page.
                ltrTotalData.Text = dtPodcast.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = DisplayOnHome.Rows.Count.ToString();
                ltrTotalUserData.Text = dtUser.Rows.Count.ToString();
                ltrTotalPublicData.Text = dtPublic.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no. of Podcast : " + dtPodcast.Rows.Count.ToString();
            }
        }
        #endregion

        #region ======================== DeleteRecord ==========================
        /// <summary>
        /// A result of 547 is reported as related records existing and leaves the grid as it is.
        /// Any other result counts as success and rebinds with the stored sort. Exceptions show
        /// their message in lblError.
        /// </summary>
        private void DeleteRecord(int PodcastID)
        {

            try
            {
                ObjPodcastData.PodcastID = PodcastID;
                int res = ObjPodcastData.DeletPodcastByID();

                if (res == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
                // Display the error in a friendly way on web page.
            }

        }

        protected void GvPodcast_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging keeps the stored sort column and direction.
            GvPodcast.PageIndex = e.NewPageIndex;
            BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        /// <summary>
        /// Edit leaves for the add/update form with the command argument as ID. Delete parses the
        /// argument as the podcast ID; a non-numeric argument throws FormatException outside
        /// DeleteRecord's try block.
        /// </summary>
        protected void GvPodcast_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-podcast?ID=" + e.CommandArgument?.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                int Id = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(Id);
            }

        }
        /// <summary>
        /// GridView also raises RowDeleting for a "Delete" command, and throws when no handler
        /// exists, so this handler is needed; it only rebinds.
        /// </summary>
        protected void GvPodcast_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-podcast");
        }

        #region ======================================= Page Opeartions ==========================
        /// <summary>
        /// Each read flips the stored direction and returns the new one: "" or "asc" becomes
        /// "desc", and "desc" becomes "asc". So the first sort after load is descending, and
        /// clicking a different column still flips the direction.
        /// </summary>
        public string sortOrder
        {
            get
            {
                if (this.ViewState["sortOrder"].ToString() == "desc")
                    this.ViewState["sortOrder"] = "asc";
                else
                    this.ViewState["sortOrder"] = "desc";
                return this.ViewState["sortOrder"].ToString();
            }
            set
            {
                this.ViewState["sortOrder"] = value;
            }
        }

        #endregion

        #region btnUpdateOrder_Click ======================================= 
        /// <summary>
        /// Saves the display order typed into each visible grid row, one update per row. The order
        /// comes from HiddenField1 and txtDisplayOrder in cell 2. A non-numeric order throws, stops
        /// the loop and is shown, so rows already saved stay saved.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {

            try
            {
                string Order = string.Empty;
                for (var i = 0; i < GvPodcast.Rows.Count; i++)
                {

                    // Both controls are looked up through cell 2 of each row. A row without them
                    // yields null, and the next access throws into the catch below.
                    HiddenField HiddenPodcastID = (HiddenField)GvPodcast.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvPodcast.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    Order = txtDisplayOrder.Text;
                    ObjPodcastData.PodcastID = Convert.ToInt32(HiddenPodcastID.Value);
                    ObjPodcastData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjPodcastData.UpdatePodcastDisplayOrder();
                }
                BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // Logged through ManageException before the grid is rebound and the message shown.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region ========================== GvPodcast_Sorting ======================
        protected void GvPodcast_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder here flips the stored direction before binding. The expression is
            // saved afterward so paging, deletes and order saves reuse it.
            BindPodcastGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        /// <summary>
        /// Applies one bulk action to the IDs held in hdnIDData, which are sent through UpdatedBy,
        /// with the action name sent through PodcastName. The drop-down value picks the name:
        /// ActiveStatus=1 gives Active, ActiveStatus=0 InActive, DisplayForUserOrPublic=1 User,
        /// DisplayForUserOrPublic=0 Public, DisplayOnHome=1 DisplayOnHome, DisplayOnHome=0
        /// RemoveDisplayOnHome, and Delete gives Delete. Only a result of 1 rebinds the grid.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int res = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjPodcastData.PodcastName = "Active";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjPodcastData.PodcastName = "InActive";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjPodcastData.PodcastName = "User";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjPodcastData.PodcastName = "Public";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1") // Display On Home
            {
                ObjPodcastData.PodcastName = "DisplayOnHome";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0") // Remove From On Home
            {
                ObjPodcastData.PodcastName = "RemoveDisplayOnHome";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjPodcastData.PodcastName = "Delete";
                ObjPodcastData.UpdatedBy = hdnIDData.Value;
                res = ObjPodcastData.UpdateStatusInBulkByAdmin();
                if (res == 1)
                {
                    BindPodcastGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Runs after every branch, even for an unmatched value. Setting SelectedValue to "0"
            // needs an item with that value, or the list throws ArgumentOutOfRangeException.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
    }
}
