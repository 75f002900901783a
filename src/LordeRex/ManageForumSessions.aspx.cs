/*
 * Admin page that lists forum sessions in a GridView and offers filtering, sorting, paging, single
 * deletes and bulk status changes. Every action ends in BindForumSessionsGrid. That method copies
 * the search text and the DdTeamType value into the shared ObjForumSessions component, loads the
 * grid through it, applies any sort and fills the summary totals. The sort column and direction
 * persist between postbacks in ViewState["sortExp"] and ViewState["sortOrder"]. Page_Load must
 * seed both on the first request because later handlers call ToString on them. Edit and Add leave
 * the page by redirect, and Edit passes the row id in the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class ManageForumSessions : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new ManageException();
        /// <summary>
        /// A new component is created with each page instance, so properties set in one handler
        /// last only for the current request. BindForumSessionsGrid sets its filter properties
        /// again from the controls each time.
        /// </summary>
        private Component.ForumSessions ObjForumSessions = new Component.ForumSessions();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the user is sent to the login page. Response.Redirect with
            // one argument ends the response, so nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message left in session by an earlier request is shown once and then cleared, so
            // it does not appear again on the next postback.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both sort keys start empty, and an empty sortExp means no sort. The handlers
                // below call ToString on these entries, which would fail if they were null.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindForumSessionsGrid("", "");
            }
            // The onclick attribute runs the script function pagestatuscheck before the bulk
            // action posts back. If it returns false, the postback is cancelled.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        #region DropDownList
        /// <summary>
        /// This handler only rebinds; BindForumSessionsGrid does not read DdForumSessions.
        /// </summary>
        protected void DdForumSessions_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindForumSessionsGrid("", "");
        }
        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjForumSessions.ForumSessionsTime = DdTeamType.SelectedValue;
            BindForumSessionsGrid("", "");
        }
        #endregion

        #region Button Events
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // BindForumSessionsGrid copies the search text into UpdatedBy again, so the search
            // also applies on every other rebind while the text box keeps its value.
            ObjForumSessions.UpdatedBy = txtSerachData.Text;
            BindForumSessionsGrid("", "");
        }
        #endregion

        #region Custom Function
        /// <summary>
        /// Loads the rows for the current filters, sorts them when sortExp is not empty, binds the
        /// grid and fills the totals. Callers other than the filters pass the stored ViewState sort
        /// so the user's chosen order survives the rebind.
        /// </summary>
        private void BindForumSessionsGrid(string sortExp, string sortDir)
        {
            ObjForumSessions.UpdatedBy = txtSerachData.Text;
            string _status = "";
            // An empty DdTeamType value leaves the title filter as an empty string.
            if (DdTeamType.SelectedValue != "")
                _status = DdTeamType.SelectedValue;
            ObjForumSessions.ForumSessionsTitle = _status;
            // The code below depends on this call leaving the loaded DataTable in the grid's
            // DataSource and rows bound to the grid. Rows.Count holds only the rows of the current
            // page.
            ObjForumSessions.SelectAllForumSessions(GvForumSessions);
            // With no rows, the grid, the totals panel and the bulk-action panel are all hidden
            // together.
            if (GvForumSessions.Rows.Count == 0)
            {
                GvForumSessions.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dt = (DataTable)GvForumSessions.DataSource;
                DataView dv = dt.DefaultView;
                if (sortExp != string.Empty)
                {
                    // For example, sortExp "Title" and sortDir "desc" give the sort string "Title
                    // desc". The DataView reorders the rows without a new query.
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                // Rebinding to the view rather than the table shows the rows in sorted order.
                GvForumSessions.DataSource = dv;
                GvForumSessions.DataBind();
                GvForumSessions.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;
                //For Total
                dv.RowFilter = "ActiveStatus=1";
                // The row filters are set only after DataBind, so the grid still shows every row
                // while each filter narrows the shared view in turn. ToTable copies the matching
                // rows, so each copy's row count is one total.
                DataTable vA = dv.ToTable();
                dv.RowFilter = "ActiveStatus=0";
                DataTable vIA = dv.ToTable();
                dv.RowFilter = "DisplayForUserOrPublic=1";
                DataTable vP = dv.ToTable();
                dv.RowFilter = "DisplayForUserOrPublic=0";
                DataTable vU = dv.ToTable();
                dv.RowFilter = "DisplayOnHome=1";
                DataTable vH = dv.ToTable();
                //For Total
                ltrTotalData.Text = dt.Rows.Count.ToString();
                // The totals count the whole loaded table, not only the current page. For example,
                // with 10 rows of which 7 have ActiveStatus=1, the page shows 10, 7 and 3.
                ltrTotalActiveData.Text = vA.Rows.Count.ToString();
                ltrTotalInActiveData.Text = vIA.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = vH.Rows.Count.ToString();
                ltrTotalUserData.Text = vU.Rows.Count.ToString();
                ltrTotalPublicData.Text = vP.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no of Forum Sessions : " + dt.Rows.Count.ToString();
            }
        }
        /// <summary>
        /// Deletes one session by id and, on success, rebinds with the stored sort.
        /// </summary>
        private void DeleteRecord(int ForumSessionsIDd)
        {
            try
            {
                ObjForumSessions.ForumSessionsID = ForumSessionsIDd;
                int _result = ObjForumSessions.DeleteForumSessionsByID();
                // 547 is the SQL Server error number for a constraint conflict and is shown here
                // as "Related Record Exist"; the grid is not rebound in that case. Any other
                // result is reported as a successful delete.
                if (_result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception sqlExc)
            {
                // Exceptions from the delete are shown in lblError instead of being thrown.
                lblError.Text = sqlExc.Message;
            }

        }


        #endregion

        #region Manage GridView

        #region Page Index Change
        protected void GvForumSessions_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index is applied before rebinding, and the stored sort is reused so
            // paging keeps the current order. The direction is read straight from ViewState
            // because reading sortOrder would flip it.
            GvForumSessions.PageIndex = e.NewPageIndex;
            BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region RowCommand Event
        protected void GvForumSessions_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // CommandArgument carries the id of the clicked row.
                Response.Redirect("/LordeRex/addupd-forum-sessions?ForumSessionsID=" + e.CommandArgument.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                // Convert.ToInt32 throws if the argument is not a number.
                int _ForumSessionsID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_ForumSessionsID);
            }
        }
        #endregion

        #region RowDeleting Event
        /// <summary>
        /// A command named "Delete" also makes the GridView raise RowDeleting after RowCommand, and
        /// the GridView throws if that event has no handler. This handler only rebinds with the
        /// stored sort.
        /// </summary>
        protected void GvForumSessions_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region Add Click
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-forum-sessions");
        }
        #endregion

        #region GridView Sorting
        /// <summary>
        /// Reading the getter flips the stored direction and returns the new value: "" or "asc"
        /// becomes "desc", and "desc" becomes "asc". Each sort click reads it once, so clicks
        /// alternate between descending and ascending even when the column changes.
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
        protected void GvForumSessions_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The sort is applied before the column is stored. By this point, reading sortOrder
            // has already written the new direction to ViewState.
            BindForumSessionsGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        #endregion

        #region Bulk Update Action
        /// <summary>
        /// Runs the bulk change chosen in DDUpdateStatus. Each branch passes a keyword in
        /// ForumSessionsTitle and the value posted in hdnIDData in UpdatedBy, then calls
        /// UpdateStatusInBulkByAdmin, where 1 means success. The rebind comes after the update and
        /// sets ForumSessionsTitle and UpdatedBy back to the filter values. A value that matches no
        /// branch changes nothing.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int _result = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjForumSessions.ForumSessionsTitle = "Active";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjForumSessions.ForumSessionsTitle = "InActive";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjForumSessions.ForumSessionsTitle = "User";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjForumSessions.ForumSessionsTitle = "Public";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                ObjForumSessions.ForumSessionsTitle = "DisplayOnHome";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0")
            {
                ObjForumSessions.ForumSessionsTitle = "RemoveDisplayOnHome";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjForumSessions.ForumSessionsTitle = "InActive";
                ObjForumSessions.UpdatedBy = hdnIDData.Value;
                _result = ObjForumSessions.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindForumSessionsGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            
            // The hidden field is emptied and the dropdown is set back to its "0" item after every
            // action, whichever branch ran.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
        #endregion
    }
}
