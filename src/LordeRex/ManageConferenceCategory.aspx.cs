/*
 * Admin page that lists conference categories in a GridView. The admin can filter, sort, page,
 * reorder, open for edit, delete and bulk-change the status of categories. Most handlers end in
 * BindConferenceCategoryGrid, which copies the current dropdown value and search text into the
 * shared ObjCategory, loads the grid, applies the saved sort and fills the total, active and
 * inactive counts. The sort column and direction survive postbacks in ViewState under sortExp and
 * sortOrder. Outcomes go to lblMsg or lblError, and a message waiting in Session["msg"] is shown
 * once.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class ManageConferenceCategory : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// ObjCategory is reused as the carrier of filter and action values for every data-layer
        /// call this page makes, so each handler sets the properties it needs just before calling.
        /// </summary>
        ConferenceCategory ObjCategory = new ConferenceCategory();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the request goes to the login page; Response.Redirect with
            // one argument ends the response, so the rest of the load does not run.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // The session message is read and then cleared, so it shows on one rendering only;
            // Convert.ToString turns a missing entry into an empty label.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null; 

            if (!IsPostBack)
            {
                // Both keys are seeded because later handlers call ToString on them directly,
                // which would fail on a missing entry.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindConferenceCategoryGrid("", "");
            }
            // Added on every load, these make each bulk button call the client-side
            // pagestatuscheck first; when it returns false the browser does not post back.
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();"); 
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The bind reads txtSerachData again itself, so the search term reaches the data layer
            // through that call.
            ObjCategory.UpdatedBy = txtSerachData.Text;
            BindConferenceCategoryGrid("", "");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjCategory.ConferenceCategoryName = DdTeamType.SelectedValue;
            BindConferenceCategoryGrid("", "");
        }
        /// <summary>
        /// Each read of the getter flips the stored direction and returns the new value: a stored
        /// "" or "asc" becomes "desc", and a stored "desc" becomes "asc". Only the Sorting handler
        /// reads it; the other handlers read ViewState["sortOrder"] directly, which reuses the
        /// direction without toggling.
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
        private void BindConferenceCategoryGrid(string sortExp, string sortDir)
        {
            ObjCategory.ConferenceCategoryName = DdTeamType.SelectedValue;
            ObjCategory.UpdatedBy = txtSerachData.Text;
            // The grid itself is passed in; the Rows check and the DataTable cast below depend on
            // this call having set a DataTable as the grid's DataSource and bound it.
            ObjCategory.SelectAllConferenceCategory(GvConferenceCategory);
            if (GvConferenceCategory.Rows.Count == 0)
            {
                GvConferenceCategory.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dt = (DataTable)GvConferenceCategory.DataSource;
                DataView dv = dt.DefaultView;
                // Example: sortExp "ActiveStatus" with sortDir "desc" gives the view sort
                // "ActiveStatus desc"; an empty sortExp keeps the loaded order.
                if (sortExp != string.Empty)
                {
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvConferenceCategory.DataSource = dv;
                GvConferenceCategory.DataBind();
                GvConferenceCategory.Visible = true;
                lblError.Text = "";

                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The filters are set after DataBind, so the grid keeps every row while ToTable
                // copies only the matching rows for the counts; a row with any other ActiveStatus
                // value falls in neither count.
                dv.RowFilter = "ActiveStatus = 1";
                DataTable dtActive = dv.ToTable();

                dv.RowFilter = "ActiveStatus = 0";
                DataTable dtInActive = dv.ToTable();

                ltrTotalData.Text = dt.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no of Conference Category : " + dt.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// A return of 547 from the delete call is reported as related records existing and the
        /// grid is left unchanged. Any other return is reported as success and the grid is rebound
        /// with the saved sort. An exception only puts its message in lblError.
        /// </summary>
        private void DeleteRecord(int ConferenceCategoryID)
        {
            try
            {
                ObjCategory.ConferenceCategoryID = ConferenceCategoryID;
                int Ret = ObjCategory.DeletConferenceCategoryByID();
                if (Ret == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// The new page index takes effect only when the grid is rebound, which here keeps the
        /// saved column and direction.
        /// </summary>
        protected void GvConferenceCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvConferenceCategory.PageIndex = e.NewPageIndex;
            BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        /// <summary>
        /// The command argument is taken as the category ID. Edit passes it unchanged in the ID
        /// query string to the edit page, and Delete parses it with Convert.ToInt32, which throws
        /// on non-numeric text.
        /// </summary>
        protected void GvConferenceCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-conference-category" + "?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int ConferenceCategoryID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ConferenceCategoryID);
            }
        }
        /// <summary>
        /// A Delete command also raises RowDeleting after RowCommand, and the GridView throws if
        /// that event has no handler; this one just rebinds with the saved sort.
        /// </summary>
        protected void GvConferenceCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-conference-category");
        }

        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string strDisplayOrder = string.Empty;
                for (int i = 0; i < GvConferenceCategory.Rows.Count; i++)
                {
                    // Each row's ID and new order are found by control ID inside the third cell; a
                    // row without those controls yields null and fails at the conversions.
                    HiddenField Hd = (HiddenField)GvConferenceCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox Tx = (TextBox)GvConferenceCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    strDisplayOrder = Tx.Text;
                    ObjCategory.ConferenceCategoryID = Convert.ToInt32(Hd.Value);
                    // Each row is sent as its own update call. If a later row's text fails
                    // Convert.ToInt32, the calls for earlier rows have already been made.
                    ObjCategory.DisplayOrder = Convert.ToInt32(Tx.Text);
                    ObjCategory.UpdateConferenceCategoryDisplayOrder();
                }
                BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception Ex)
            {
                // The failure is logged through ManageException, the grid is rebound and the
                // exception text is shown.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", Ex);
                BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = Ex.Message;
            }
        }

        protected void GvConferenceCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sortOrder is read before the column is stored, so the direction flips on every click
            // whatever the column. Example: the first click stores "desc", and a second click on
            // any column stores "asc".
            BindConferenceCategoryGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        protected void btnActive_Click(object sender, EventArgs e)
        {
            int Ret = 0;
            // The action word travels in ConferenceCategoryName and the hidden field's value in
            // UpdatedBy. Only a return of 1 counts as success and causes a rebind.
            ObjCategory.ConferenceCategoryName = "Active";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            Ret = ObjCategory.UpdateStatusInBulkByAdmin();
            if (Ret == 1)
            {
                BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";

            // Clearing the hidden value means a later postback does not send the same selection
            // again.
            hdnIDData.Value = "";
        }

        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int Ret = 0;
            ObjCategory.ConferenceCategoryName = "InActive";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            Ret = ObjCategory.UpdateStatusInBulkByAdmin();
            if (Ret == 1)
            {
                BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";

            hdnIDData.Value = "";
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int Ret = 0;
            // Same pattern with the word Delete; any return other than 1 is reported as related
            // records existing.
            ObjCategory.ConferenceCategoryName = "Delete";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            Ret = ObjCategory.UpdateStatusInBulkByAdmin();
            if (Ret == 1)
            {
                BindConferenceCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";
        }
        
    }
}
