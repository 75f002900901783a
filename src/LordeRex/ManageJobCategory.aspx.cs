/*
 * Admin page that lists job categories in a GridView, with search and DdTeamType filtering,
 * sorting, paging, single deletes, display-order editing and bulk Active, InActive and Delete
 * buttons. Each handler sets properties on the shared ObjJobCategory component and ends in
 * BindJobCategoryGrid. That method reads the filters from the controls again, loads the grid and
 * fills the active and inactive totals. The sort column and direction are kept in ViewState
 * between postbacks and must be seeded on the first request, before any handler calls ToString on
 * them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class ManageJobCategory : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new ManageException();
        private Component.JobCategory ObjJobCategory = new Component.JobCategory();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the redirect to login ends the response, so nothing below
            // runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A session message is shown once and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindJobCategoryGrid("", "");
            }
            // Each of the three bulk buttons posts back only when the script function
            // pagestatuscheck does not return false.
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BindJobCategoryGrid sets JobCategoryName from the dropdown again, so the rebind
            // alone carries this filter.
            ObjJobCategory.JobCategoryName = DdTeamType.SelectedValue;
            BindJobCategoryGrid("", "");
        }

        #region Button Events
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjJobCategory.UpdatedBy = txtSerachData.Text;
            BindJobCategoryGrid("", "");
        }
        #endregion

        #region Custom Function
        /// <summary>
        /// JobCategoryName and UpdatedBy carry the dropdown filter and the search text into
        /// SelectAll. The grid's DataSource must then hold a DataTable, which the else branch
        /// casts.
        /// </summary>
        private void BindJobCategoryGrid(string sortExp, string sortDir)
        {
            ObjJobCategory.JobCategoryName = DdTeamType.SelectedValue;
            ObjJobCategory.UpdatedBy = txtSerachData.Text;
            ObjJobCategory.SelectAll(GvJobCategory);
            if (GvJobCategory.Rows.Count == 0)
            {
                GvJobCategory.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFOrder.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dt = (DataTable)GvJobCategory.DataSource;
                DataView dv = dt.DefaultView;
                if (sortExp != string.Empty)
                {
                    // For example, sortExp "Name" with sortDir "asc" gives "Name asc", and the
                    // view reorders the loaded rows.
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvJobCategory.DataSource = dv;
                GvJobCategory.DataBind();
                GvJobCategory.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;
                //For Total
                dv.RowFilter = "ActiveStatus = 1";
                // The filters are applied to the view only after DataBind, so they produce counts
                // without narrowing the grid. For example, 12 rows with 9 active and 3 inactive
                // give totals of 12, 9 and 3 across all pages.
                DataTable vA = dv.ToTable();
                dv.RowFilter = "ActiveStatus = 0";
                DataTable vIA = dv.ToTable();
                //For Total
                ltrTotalData.Text = dt.Rows.Count.ToString();
                ltrTotalActiveData.Text = vA.Rows.Count.ToString();
                ltrTotalInActiveData.Text = vIA.Rows.Count.ToString();
                lblTotalNoOFOrder.Text = "Total no of Job Positions : " + dt.Rows.Count.ToString();
            }

        }
        /// <summary>
        /// When the delete reports 547, the SQL Server constraint-conflict number, the method shows
        /// "Related Record Exist" and does not rebind. Any other result counts as deleted.
        /// </summary>
        private void DeleteRecord(int JobCategoryID)
        {
            try
            {
                ObjJobCategory.JobCategoryID = JobCategoryID;
                int _result = ObjJobCategory.DeleteRecord();
                if (_result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception sqlExc)
            {
                // Exceptions are shown to the user and not rethrown.
                lblError.Text = sqlExc.Message;
            }

        }

        #endregion

        #region Manage GridView

        #region Page Index Change
        protected void GvJobCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The stored sort values are read straight from ViewState, because reading sortOrder
            // here would flip the direction.
            GvJobCategory.PageIndex = e.NewPageIndex;
            BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region RowCommand Event
        protected void GvJobCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-job-category?JobCategoryID=" + e.CommandArgument.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                // Convert.ToInt32 throws if the command argument is not a number.
                int _JobCategoryID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_JobCategoryID);
            }
        }
        #endregion

        #region RowDeleting Event
        /// <summary>
        /// The GridView raises this event for a "Delete" command after RowCommand and throws if it
        /// has no handler, so this handler only rebinds.
        /// </summary>
        protected void GvJobCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region Add Click
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-job-category");
        }
        #endregion

        #region ButtonUpdateOrder
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string _displayOrder = string.Empty;
                // The loop covers only the rows on the current grid page. A display order that is
                // not a number makes Convert.ToInt32 throw. The error is published and shown, the loop
                // stops, and rows already saved stay saved.
                for (int i = 0; i < GvJobCategory.Rows.Count; i++)
                {
                    // Both controls are looked up in the third cell. The hidden field holds the
                    // category id and the text box holds the new display order.
                    HiddenField lblJobCategoryID = (HiddenField)GvJobCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvJobCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    _displayOrder = txtDisplayOrder.Text;
                    ObjJobCategory.JobCategoryID = Convert.ToInt32(lblJobCategoryID.Value);
                    ObjJobCategory.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    // Each row is saved by its own call, in grid order.
                    ObjJobCategory.UpdateJobCategoryDisplayOrder();
                }
                BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
            catch (Exception sqlExc)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", sqlExc);
                // Rebinding after a failure replaces the edited text boxes with the values now
                // stored.
                BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblError.Text = sqlExc.Message;
            }
        }
        #endregion

        #region GridView Sorting
        /// <summary>
        /// Each read flips the stored direction and returns the new value. Starting from "", the
        /// first click gives "desc", the next "asc", and so on.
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
        protected void GvJobCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flip happens inside the sortOrder read, before the column is stored.
            BindJobCategoryGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        #endregion

        #region Update Status Active,InActive,Delete
        /// <summary>
        /// The three status buttons differ only in the keyword passed through JobCategoryName.
        /// UpdatedBy carries the value posted in hdnIDData, and a result of 1 means success. The
        /// rebind afterwards sets JobCategoryName back to the dropdown filter.
        /// </summary>
        protected void btnActive_Click(object sender, EventArgs e)
        {
            int _result = 0;
            ObjJobCategory.JobCategoryName = "Active";
            ObjJobCategory.UpdatedBy = hdnIDData.Value;
            _result = ObjJobCategory.UpdateStatusInBulkByAdmin();
            if (_result == 1)
            {
                BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            hdnIDData.Value = "";
        }

        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int _result = 0;
            ObjJobCategory.JobCategoryName = "InActive";
            ObjJobCategory.UpdatedBy = hdnIDData.Value;
            _result = ObjJobCategory.UpdateStatusInBulkByAdmin();
            if (_result == 1)
            {
                BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            hdnIDData.Value = "";
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int _result = 0;
            ObjJobCategory.JobCategoryName = "Delete";
            ObjJobCategory.UpdatedBy = hdnIDData.Value;
            _result = ObjJobCategory.UpdateStatusInBulkByAdmin();
            // Any result other than 1 is reported as related records existing.
            if (_result == 1)
            {
                BindJobCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";


        }
        #endregion
    }
}
