/*
 * Runs an admin page that lists gallery items with filters, sorting, paging, display-order editing
 * and bulk status changes. Every change ends in BindGalleryGrid. It builds a filter string from
 * the type and category lists, loads rows into the grid through GalleryData, reapplies the saved
 * sort, and fills the active, inactive, public and user counters. The sort column and direction
 * are kept in ViewState keys set on first load. Row commands either redirect to the edit page or
 * delete one record. The action button sends the ids held in hdnIDData with a status keyword.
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
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public class ManageGallery : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected HtmlGenericControl PnlTotalData;
        protected Literal ltrTotalData;
        protected Literal ltrTotalInActiveData;
        protected Literal ltrTotalActiveData;
        protected Literal ltrTotalPublicData;
        protected Literal ltrTotalUserData;
        protected DropDownList DdTeamType;
        protected DropDownList DdGalleryCategory;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvGallery;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected DropDownList DDUpdateStatus;
        protected Button btnAction;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        /// <summary>
        /// Used only to record the exception when saving display orders fails.
        /// </summary>
        ManageException ObjEx = new ManageException();
        GalleryData ObjGalleryData = new GalleryData();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Redirect(url) ends the response, so the lines below run only for a session with
                // Admin set.
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // The category list is filled before the first grid bind because BindGalleryGrid
                // reads its selected value.
                BindDdGalleryCategory();
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindGalleryGrid("", "");
            }
            // Returning false from this client handler stops the postback, so btnAction_Click runs
            // only when pagestatuscheck() returns true.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        #region Method BindDdGalleryCategory()
        void BindDdGalleryCategory()
        {
            GalleryCategory ObjPhotoCategory = new GalleryCategory();
            ObjPhotoCategory.SelectAllGalleryCategoryForDD(DdGalleryCategory, "GalleryCategoryName", "GalleryCategoryID");
            // The "0" placeholder is the value BindGalleryGrid treats as "no category filter".
            DdGalleryCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }
        #endregion
        #region Method DdGalleryCategory_SelectedIndexChanged(.aspx, SelectedIndexChanged)
        protected void DdGalleryCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is parsed as an int, so the placeholder gives 0. The grid is then
            // rebound; BindGalleryGrid builds its filter again from the controls.
            ObjGalleryData.GalleryCategoryID = Convert.ToInt32(DdGalleryCategory.SelectedValue);
            BindGalleryGrid("", "");
        }
        #endregion

        #region Method btnSearch_Click(.aspx, Click)
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjGalleryData.UpdatedBy = txtSerachData.Text;
            BindGalleryGrid("", "");
        }
        #endregion

        #region Method DdTeamType_SelectedIndexChanged(.aspx, SelectedIndexChanged)
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjGalleryData.GalleryName = DdTeamType.SelectedValue;
            BindGalleryGrid("", "");
        }
        #endregion

        #region Method BindGalleryGrid(sortExp, sortDir)
        /// <summary>
        /// Rebuilds the query state from the controls on every call: the type value and the
        /// category become one filter string in GalleryName, and the search box goes into
        /// UpdatedBy. SelectAllGallery is expected to set the grid's DataSource to a DataTable,
        /// which is then sorted and counted.
        /// </summary>
        private void BindGalleryGrid(string sortExp, string sortDir)
        {
            string strData = "";

            if (DdTeamType.SelectedValue != "")
                strData = DdTeamType.SelectedValue;

            if (DdGalleryCategory.SelectedValue != "0")
            {
                // The category id goes through Convert.ToInt32, so only a number reaches the
                // clause. A type value T with category 5 gives "T and GalleryCategoryID IN (5)";
                // with no type value, the result is "GalleryCategoryID IN (5)".
                if (strData != "")
                    strData = strData + " and GalleryCategoryID IN (" + Convert.ToInt32(DdGalleryCategory.SelectedValue).ToString() + ")";
                else
                    strData = "GalleryCategoryID IN (" + Convert.ToInt32(DdGalleryCategory.SelectedValue).ToString() + ")";
            }

            ObjGalleryData.GalleryName = strData;
            ObjGalleryData.UpdatedBy = txtSerachData.Text;
            ObjGalleryData.SelectAllGallery(GvGallery);

            // An empty result hides the grid, both panels and the total so that no stale counts
            // remain on screen.
            if (GvGallery.Rows.Count == 0)
            {
                GvGallery.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                // The cast assumes SelectAllGallery left a DataTable as the DataSource; any other
                // type throws here.
                DataTable dttable = (DataTable)GvGallery.DataSource;
                DataView dv = dttable.DefaultView;
                if (sortExp != string.Empty)
                {
                    // The sort is applied only to the in-memory view; for example, column
                    // DisplayOrder with direction "desc" gives "DisplayOrder desc".
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                GvGallery.DataSource = dv;
                GvGallery.DataBind();

                GvGallery.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The filters are set after DataBind, so they change only the counts, not the rows
                // shown. The counts cover every loaded row, not just the visible page.
                dv.RowFilter = "ActiveStatus=1";
                DataTable dtActive = dv.ToTable();
                dv.RowFilter = "ActiveStatus=0";
                DataTable dtInActive = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dtPublic = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dtUser = dv.ToTable();

                ltrTotalData.Text = dttable.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();

                ltrTotalUserData.Text = dtUser.Rows.Count.ToString();
                ltrTotalPublicData.Text = dtPublic.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no. of Gallery : " + dttable.Rows.Count.ToString();
            }
        }
        #endregion
        #region Method DeleteRecord(GalleryID)
        /// <summary>
        /// A Result of 547 is shown as "Related Record Exist" and the grid is left as it is; any
        /// other value counts as deleted and rebinds with the saved sort.
        /// </summary>
        private void DeleteRecord(int GalleryID)
        {
            try
            {
                ObjGalleryData.GalleryID = GalleryID;
                int Result = ObjGalleryData.DeletGalleryByID();

                if (Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
        #region Method GvGallery_PageIndexChanging(.aspx, PageIndexChanging)
        protected void GvGallery_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding, so the rebound data opens on that
            // page with the saved sort.
            GvGallery.PageIndex = e.NewPageIndex;
            BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion
        #region Method GvGallery_RowCommand(.aspx, RowCommand)
        /// <summary>
        /// CommandArgument holds the record id. "Edit" passes it in the query string, and "Delete"
        /// parses it as an int before deleting.
        /// </summary>
        protected void GvGallery_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-gallery?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int RecordID;
                RecordID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(RecordID);
            }
        }
        #endregion
        #region Method GvGallery_RowDeleting(.aspx, OnRowDeleting)
        /// <summary>
        /// GridView raises RowDeleting after a "Delete" row command and throws if no handler
        /// exists, so this handler is required; it only rebinds.
        /// </summary>
        protected void GvGallery_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion

        #region Method btnAdd_Click(.aspx, Click)
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-gallery");
        }
        #endregion

        #region Method btnUpdateOrder_Click(.aspx, click)
        /// <summary>
        /// Saves each row's display-order box against the id in its hidden field, one update per
        /// row, covering only the rows on the current page.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string display = string.Empty;
                for (int i = 0; i < GvGallery.Rows.Count; i++)
                {
                    HiddenField hdnGalleryID = (HiddenField)GvGallery.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvGallery.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    display = txtDisplayOrder.Text;

                    ObjGalleryData.GalleryID = Convert.ToInt32(hdnGalleryID.Value);
                    // A non-numeric order throws here. Rows before it have already been saved, and
                    // the catch block reports the error.
                    ObjGalleryData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjGalleryData.UpdateGalleryDisplayOrder();
                }
                BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // Even on failure, the error is recorded and the grid is rebound so the page shows
                // current data, then the message is shown.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region method GvGallery_Sorting(.aspx, Sorting)
        protected void GvGallery_Sorting(object sender, GridViewSortEventArgs e)
        {
            BindGalleryGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        #endregion
        #region method sortOrder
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

        #region method btnAction_Click(.aspx, Click)
        /// <summary>
        /// Maps the chosen action to a keyword sent through GalleryName, with the ids from
        /// hdnIDData sent through UpdatedBy. Only a return of 1 rebinds the grid and shows success.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int stat = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjGalleryData.GalleryName = "Active";
                ObjGalleryData.UpdatedBy = hdnIDData.Value;
                stat = ObjGalleryData.UpdateStatusInBulkByAdmin();
                if (stat == 1)
                {
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjGalleryData.GalleryName = "InActive";
                ObjGalleryData.UpdatedBy = hdnIDData.Value;
                stat = ObjGalleryData.UpdateStatusInBulkByAdmin();
                if (stat == 1)
                {
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjGalleryData.GalleryName = "User";
                ObjGalleryData.UpdatedBy = hdnIDData.Value;
                stat = ObjGalleryData.UpdateStatusInBulkByAdmin();
                if (stat == 1)
                {
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjGalleryData.GalleryName = "Public";
                ObjGalleryData.UpdatedBy = hdnIDData.Value;
                stat = ObjGalleryData.UpdateStatusInBulkByAdmin();
                if (stat == 1)
                {
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjGalleryData.GalleryName = "InActive";
                ObjGalleryData.UpdatedBy = hdnIDData.Value;
                stat = ObjGalleryData.UpdateStatusInBulkByAdmin();
                if (stat == 1)
                {
                    BindGalleryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // These run after every branch, including a selection that matches none of them. The
            // hidden ids are cleared, and the list goes back to the item whose value is "0", which
            // must exist, or setting it throws.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
        #endregion
    }
}
