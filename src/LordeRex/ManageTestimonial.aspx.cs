/*
 * Admin page that lists testimonials in a grid filtered by one drop-down and a search box. The
 * grid supports paging, sorting, per-row delete, display-order editing and bulk status changes,
 * including home-page and conference flags. BindTestimonialGrid reads the filter controls on each
 * call, reloads through ObjTestimonialData, applies the sort saved in ViewState and fills counts
 * of active, inactive, home-page and conference rows. ObjTestimonialData's properties carry the
 * parameters of each data call, so handlers set them right before calling. Page_Load seeds the
 * ViewState sort keys on the first request, and the later handlers rely on them existing.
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
    public partial class ManageTestimonial : System.Web.UI.Page
    {
        #region Variable
        Utility.ManageException ObjEx = new Utility.ManageException();
        Component.TestimonialData ObjTestimonialData = new Component.TestimonialData();
        #endregion
        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Response.Redirect(string) ends the response, so the rest of Page_Load does not
                // run without an "Admin" session entry.
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindTestimonialGrid("", "");
            }
            // The browser runs pagestatuscheck() before submitting, and a false return cancels the
            // postback so btnAction_Click is not raised. Adding on each load sets the same
            // attribute again.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjTestimonialData.UpdatedBy = txtSerachData.Text;
            BindTestimonialGrid("", "");
        }
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjTestimonialData.TestimonialName = DdTeamType.SelectedValue;
            BindTestimonialGrid("", "");
        }
        /// <summary>
        /// TestimonialName and UpdatedBy are reassigned from the drop-down and search box on every
        /// call, so the values set by the search and drop-down handlers are replaced by the same
        /// control values. Unlike the team filter, DdTeamType's value is passed as-is with no added
        /// clause.
        /// </summary>
        private void BindTestimonialGrid(string sortExp, string sortDir)
        {
            ObjTestimonialData.TestimonialName = DdTeamType.SelectedValue;
            ObjTestimonialData.UpdatedBy = txtSerachData.Text;
            // The cast below relies on this call leaving a bound DataTable in DataSource;
            // Rows.Count covers only the current page.
            ObjTestimonialData.SelectAllTestimonial(GvTestimonial);
            if (GvTestimonial.Rows.Count == 0)
            {
                GvTestimonial.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable TemDt = (DataTable)GvTestimonial.DataSource;
                DataView dView = TemDt.DefaultView;

                // Without an expression the source order stays; otherwise the sort reads like "X
                // desc".
                if (sortExp != string.Empty)
                {
                    dView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                GvTestimonial.DataSource = dView;
                GvTestimonial.DataBind();
                GvTestimonial.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The filters come after DataBind, so the grid shows all rows, and ToTable copies
                // only the rows matching the current filter. ActiveStatus, DisplayOnHome and
                // DisplayOnConferences columns must exist or the filter throws. The view keeps the
                // conference filter afterwards.
                dView.RowFilter = "ActiveStatus=1";

                DataTable dtActiveData = dView.ToTable();

                dView.RowFilter = "ActiveStatus=0";

                DataTable dtInActiveData = dView.ToTable();

                DataTable dtDeleteData = dView.ToTable();

                dView.RowFilter = "DisplayOnHome=1";

                DataTable dtDisplayHomeData = dView.ToTable();

                dView.RowFilter = "DisplayOnConferences=1";

                DataTable dtDisplayConferencesData = dView.ToTable();

                // The total reads the table itself, unaffected by RowFilter or paging; with 8 rows
                // of which 3 display on conferences, the literals show 8 and 3.
                ltrTotalData.Text = TemDt.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActiveData.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActiveData.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = dtDisplayHomeData.Rows.Count.ToString();
                ltrDisplayOnConferences.Text = dtDisplayConferencesData.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no. of testimonial : " + TemDt.Rows.Count.ToString();

            }
        }
        #region Delete Data
        private void DeleteRecord(int TestimonialID)
        {
            try
            {
                ObjTestimonialData.TestimonialID = TestimonialID;
                int ReturnValue = ObjTestimonialData.DeletTestimonialByID();
                // A return of 547 is shown as related records existing, with no reload.
                if (ReturnValue == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());

                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #region GridView Events
        protected void GvTestimonial_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvTestimonial.PageIndex = e.NewPageIndex;
            BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        protected void GvTestimonial_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Edit redirects with the row's CommandArgument as the ID query value; Delete needs a
            // numeric argument or Convert.ToInt32 throws.
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-testimonial?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int TestimonialID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(TestimonialID);
            }
        }
        /// <summary>
        /// Raised after RowCommand for a "Delete" command; an unhandled RowDeleting throws when the
        /// grid is bound through DataSource, so this handler only rebinds with the saved sort.
        /// </summary>
        protected void GvTestimonial_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-testimonial");
        }
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                String strDisplayOrder = string.Empty;
                // Only the rows of the current page are saved, one call per row, from the hidden
                // ID and text box found in cell 2. A blank or non-numeric order throws
                // FormatException. Earlier rows stay saved, and the catch logs, rebinds and shows
                // the message.
                for (int i = 0; i < GvTestimonial.Rows.Count; i++)
                {
                    HiddenField TestimonialIDID = (HiddenField)this.GvTestimonial.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvTestimonial.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    strDisplayOrder = txtDisplayOrder.Text;
                    ObjTestimonialData.TestimonialID = Convert.ToInt32(TestimonialIDID.Value);
                    ObjTestimonialData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjTestimonialData.UpdateTestimonialDisplayOrder();
                }
                BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #region Sort
        protected void GvTestimonial_Sorting(object sender, GridViewSortEventArgs e)
        {

            // The sortOrder read toggles the direction before binding; the column is stored
            // afterwards for paging and delete rebinds.
            BindTestimonialGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        public string sortOrder
        {

            // Every read flips: "" or "asc" gives "desc", "desc" gives "asc", whichever column was
            // clicked.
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
        /// There are seven recognised DDUpdateStatus values. Each sends a keyword in
        /// TestimonialName and hdnIDData's value in UpdatedBy to UpdateStatusInBulkByAdmin. Only a
        /// return of 1 reloads the grid and shows the success text, and other values show the error
        /// text. An unmatched value makes no call.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int ReturnValue = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjTestimonialData.TestimonialName = "Active";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjTestimonialData.TestimonialName = "InActive";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if(DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                ObjTestimonialData.TestimonialName = "DisplayOnHome";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue ==1 )
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0" )
            {
                ObjTestimonialData.TestimonialName = "RemoveDisplayOnHome";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnConferences=1")
            {
                ObjTestimonialData.TestimonialName = "DisplayOnConferences";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Conference";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnConferences=0")
            {
                ObjTestimonialData.TestimonialName = "RemoveDisplayOnConferences";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Conference";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if(DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjTestimonialData.TestimonialName = "InActive";
                ObjTestimonialData.UpdatedBy = hdnIDData.Value;
                ReturnValue = ObjTestimonialData.UpdateStatusInBulkByAdmin();

                if (ReturnValue == 1)
                {
                    BindTestimonialGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Runs after every branch and when nothing matched. Setting SelectedValue to "0"
            // throws ArgumentOutOfRangeException if no item has that value.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }

        #endregion


    }
}
