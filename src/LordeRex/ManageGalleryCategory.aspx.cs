/*
 * Runs an admin page that lists gallery categories with a type filter, search, sorting, paging,
 * display-order editing and separate buttons for bulk activate, deactivate and delete.
 * BindGalleryCategoryGrid loads rows through GalleryCategory using the type list and search box,
 * reapplies the saved sort, and fills the total, active and inactive counters. Every handler that
 * changes data ends by calling it. The sort column and direction are kept in ViewState keys set on
 * first load and read by the paging, delete and update handlers. Row commands redirect to the edit
 * page or delete a single category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.Services;
using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public class ManageGalleryCategory : System.Web.UI.Page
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
        protected DropDownList DdTeamType;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvGalleryCategory;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected Button btnDelete;
        protected Button btnInActive;
        protected Button btnActive;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        ManageException ObjEx = new ManageException();
        GalleryCategory ObjCategory = new GalleryCategory();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Redirect(url) ends the response, so a request without an Admin session value
                // goes no further.
                Response.Redirect("/LordeRex/login");
            }
            // A message left in Session["msg"] is shown on this load only, because it is cleared
            // right after.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindGalleryCategoryGrid("", "");
            }
            // All three bulk buttons get the same client check; a false return from
            // pagestatuscheck() cancels the postback.
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        #region Method DdTeamType_SelectedIndexChanged(.aspx, SelectedIndexChanged)
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BindGalleryCategoryGrid sets GalleryCategoryName again from this same list, so the
            // grid's filter comes from the control itself.
            ObjCategory.GalleryCategoryName = DdTeamType.SelectedValue;
            BindGalleryCategoryGrid("", "");
        }
        #endregion

        #region Method btnSearch_Click(.aspx, Click)
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjCategory.UpdatedBy = txtSerachData.Text;
            BindGalleryCategoryGrid("", "");
        }
        #endregion

        #region Method BindGalleryCategoryGrid(sortExp, sortDir)
        /// <summary>
        /// Unlike the gallery page, the type list's value goes to the query as is, with no category
        /// clause added.
        /// </summary>
        private void BindGalleryCategoryGrid(string sortExp, string sortDir)
        {
            ObjCategory.GalleryCategoryName = DdTeamType.SelectedValue;
            ObjCategory.UpdatedBy = txtSerachData.Text;
            ObjCategory.SelectAllGalleryCategory(GvGalleryCategory);

            if (GvGalleryCategory.Rows.Count == 0)
            {
                GvGalleryCategory.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                // The cast expects SelectAllGalleryCategory to have left a DataTable as the grid's
                // DataSource.
                DataTable dttable = (DataTable)GvGalleryCategory.DataSource;
                DataView dv = dttable.DefaultView;
                if (sortExp != string.Empty)
                {
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                GvGalleryCategory.DataSource = dv;
                GvGalleryCategory.DataBind();

                GvGalleryCategory.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The filters run after DataBind, so they affect only the active and inactive
                // counts, which cover all loaded rows across pages.
                dv.RowFilter = "ActiveStatus = 1";
                DataTable dtActive = dv.ToTable();
                dv.RowFilter = "ActiveStatus = 0";
                DataTable dtInActive = dv.ToTable();

                ltrTotalData.Text = dttable.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no. of Gallery Category : " + dttable.Rows.Count.ToString();
            }
        }
        #endregion
        #region Method DeleteRecord(GalleryCategoryID)
        /// <summary>
        /// A Result of 547 keeps the grid unchanged and shows "Related Record Exist"; anything else
        /// is treated as deleted and rebinds.
        /// </summary>
        private void DeleteRecord(int GalleryCategoryID)
        {
            try
            {
                ObjCategory.GalleryCategoryID = GalleryCategoryID;
                int Result = ObjCategory.DeletGalleryCategoryByID();

                if (Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #region Method GvGalleryCategory_PageIndexChanging(.aspx, PageIndexChanging)
        protected void GvGalleryCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page index is set first so that the rebind shows the requested page with the
            // saved sort.
            GvGalleryCategory.PageIndex = e.NewPageIndex;
            BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion
        #region Method GvGalleryCategory_RowCommand(.aspx, RowCommand)
        protected void GvGalleryCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // CommandArgument carries the category id; "Delete" parses it as an int.
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-gallery-category?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int RecordID;
                RecordID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(RecordID);
            }
        }
        #endregion
        #region Method GvGalleryCategory_RowDeleting(.aspx, OnRowDeleting)
        /// <summary>
        /// The grid raises RowDeleting after a "Delete" row command and throws if it is unhandled,
        /// so this handler has to exist.
        /// </summary>
        protected void GvGalleryCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion

        #region Method btnAdd_Click(.aspx, Click)
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-gallery-category");
        }
        #endregion

        #region Method btnUpdateOrder_Click(.aspx, click)
        /// <summary>
        /// Writes each visible row's display order, one call per row; only the current page of rows
        /// is saved.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string display = string.Empty;
                for (int i = 0; i < GvGalleryCategory.Rows.Count; i++)
                {
                    HiddenField hdnGalleryCategoryID = (HiddenField)GvGalleryCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvGalleryCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    display = txtDisplayOrder.Text;

                    ObjCategory.GalleryCategoryID = Convert.ToInt32(hdnGalleryCategoryID.Value);
                    // Text that is not a number throws here. Rows already written stay saved, and
                    // the catch block reports the error.
                    ObjCategory.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjCategory.UpdateGalleryCategoryDisplayOrder();
                }
                BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // The error is recorded and the grid rebound before the message is shown, so the
                // list matches the stored data.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region method GvGalleryCategory_Sorting(.aspx, Sorting)
        protected void GvGalleryCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The sortOrder property flips direction on the read, so repeated clicks alternate
            // desc and asc.
            BindGalleryCategoryGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        #endregion
        #region method sortOrder
        /// <summary>
        /// Starting from "", the first read gives "desc", the next "asc", and so on. Code that must
        /// not change the direction reads ViewState["sortOrder"] directly.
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

        #region method btnActive_Click(.aspx, Click)
        /// <summary>
        /// The ids come from hdnIDData and the keyword from GalleryCategoryName; only a return of 1
        /// is treated as success.
        /// </summary>
        protected void btnActive_Click(object sender, EventArgs e)
        {
            int stat = 0;

            ObjCategory.GalleryCategoryName = "Active";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            stat = ObjCategory.UpdateStatusInBulkByAdmin();
            if (stat == 1)
            {
                BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            // The ids are cleared whether or not the update succeeded, so a later click needs a
            // fresh selection.
            hdnIDData.Value = "";
        }
        #endregion
        #region method btnInActive_Click(.aspx, Click)
        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int stat = 0;
            ObjCategory.GalleryCategoryName = "InActive";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            stat = ObjCategory.UpdateStatusInBulkByAdmin();
            if (stat == 1)
            {
                BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            hdnIDData.Value = "";
        }
        #endregion
        #region method btnDelete_Click(.aspx, Click)
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int stat = 0;
            // The bulk delete uses the same update call with the keyword "Delete"; any return
            // other than 1 is shown as "Related Record Exist".
            ObjCategory.GalleryCategoryName = "Delete";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            stat = ObjCategory.UpdateStatusInBulkByAdmin();
            if (stat == 1)
            {
                BindGalleryCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";
        }
        #endregion
    }
}
