/*
 * Admin page that lists conferences in a GridView, filtered by a type dropdown, a category
 * dropdown and search text. It shows total, active, inactive, user and public counts, and applies
 * bulk changes chosen in DDUpdateStatus. On first load it fills the category dropdown, seeds the
 * sort state in ViewState and binds the grid. Later handlers end in BindConferenceDataGrid, which
 * joins both dropdowns into one filter string, sends it with the search text through the shared
 * ObjConferenceData, then sorts and counts. Results go to lblMsg and lblError, and a message
 * waiting in Session["msg"] is shown once.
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
    public partial class ManageConferenceData : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// ObjConferenceData carries the filter, search text and action values for every data-layer
        /// call on this page, so each handler sets what it needs right before calling.
        /// </summary>
        ConferenceData ObjConferenceData = new ConferenceData();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the request is redirected to the login page, and the
            // single-argument Redirect ends the response there.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Read then cleared, so the message appears on one rendering only; a missing entry
            // becomes an empty label.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null; 
            
            if (!IsPostBack)
            {
                // The category dropdown is filled before the first bind, because the bind reads
                // its SelectedValue to build the category filter.
                BindDdConferenceCategory();
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindConferenceDataGrid("", "");
            }
            // The bulk button first calls the client-side pagestatuscheck; a false result stops
            // the postback.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        /// <summary>
        /// Fills DdConferenceCategory with names as text and IDs as values, then puts "Select
        /// Category" with value "0" first. The bind treats "0" as no category filter.
        /// </summary>
        void BindDdConferenceCategory()
        {
            Component.ConferenceCategory ObjCategory = new Component.ConferenceCategory();
            ObjCategory.SelectAllConferenceCategoryForDD(DdConferenceCategory, "ConferenceCategoryName", "ConferenceCategoryID");
            DdConferenceCategory.Items.Insert(0, new ListItem("Select Category", "0"));
            ObjCategory = null;
        }

        protected void DdConferenceCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bind also rebuilds its filter string from this dropdown, so the category takes
            // effect there as well.
            ObjConferenceData.ConferenceCategoryID = Convert.ToInt32(DdConferenceCategory.SelectedValue);
            BindConferenceDataGrid("", "");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjConferenceData.ConferenceTitle = DdTeamType.SelectedValue;
            BindConferenceDataGrid("", "");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjConferenceData.UpdatedBy = txtSerachData.Text;
            BindConferenceDataGrid("", "");
        }

        private void BindConferenceDataGrid(string sortExp, string sortDir)
        {
            string strFilter;
            strFilter = "";

            // The type dropdown's value starts the filter expression unchanged, and the category
            // adds an IN clause with the ID parsed to int. Examples: type "" and category 7 give
            // "ConferenceCategoryID IN (7)"; type value T and category 7 give "T and
            // ConferenceCategoryID IN (7)"; category "0" leaves only the type value, which may be
            // empty.
            if (DdTeamType.SelectedValue != "")
            {
                strFilter = DdTeamType.SelectedValue;
            }
            if (DdConferenceCategory.SelectedValue != "0")
            {
                if (strFilter != "")
                    strFilter = strFilter + " and ConferenceCategoryID IN (" + Convert.ToInt32(DdConferenceCategory.SelectedValue) + ")";
                else
                    strFilter = "ConferenceCategoryID IN (" + Convert.ToInt32(DdConferenceCategory.SelectedValue) + ")";
            }
            // The combined filter travels to the data layer in the ConferenceTitle property and
            // the search text in UpdatedBy.
            ObjConferenceData.ConferenceTitle = strFilter;
            ObjConferenceData.UpdatedBy = txtSerachData.Text;
            // The grid is passed in; the row check and the DataTable cast below depend on this
            // call having set a DataTable as its source and bound it.
            ObjConferenceData.SelectAllConferenceByConferenceCategoryIDorNot(GvConferenceData);
            if (GvConferenceData.Rows.Count == 0)
            {
                GvConferenceData.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dt = (DataTable)GvConferenceData.DataSource;
                DataView dv = dt.DefaultView;
                if (sortExp != string.Empty)
                {
                    // Example: sortExp "ActiveStatus" with sortDir "asc" gives "ActiveStatus asc";
                    // an empty sortExp leaves the loaded order.
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvConferenceData.DataSource = dv;
                GvConferenceData.DataBind();
                GvConferenceData.Visible = true;
                lblError.Text = "";

                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // These filters run after DataBind, so the grid keeps every row. Each filter
                // replaces the previous one on the same view, and ToTable copies only matching
                // rows. ActiveStatus gives the active and inactive counts; DisplayForUserOrPublic
                // 1 feeds the public count and 0 the user count.
                dv.RowFilter = "ActiveStatus=1";
                DataTable dtActive = dv.ToTable();

                dv.RowFilter = "ActiveStatus=0";
                DataTable dtInActive = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dtPublic = dv.ToTable();

                dv.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dtUser = dv.ToTable();

                ltrTotalData.Text = dt.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();

                ltrTotalUserData.Text = dtUser.Rows.Count.ToString();
                ltrTotalPublicData.Text = dtPublic.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no of Conference : " + dt.Rows.Count.ToString();
            }
        }

        private void DeleteRecord(int ConferenceDataID)
        {
            int Ret = 0;
            try
            {
                ObjConferenceData.ConferenceID = ConferenceDataID;
                // A return of 547 is reported as related records existing with no rebind; any
                // other return is reported as success and rebinds with the saved sort.
                Ret = ObjConferenceData.DeleteConferenceByConferenceID();
                if (Ret == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        protected void GvConferenceData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvConferenceData.PageIndex = e.NewPageIndex;
            BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        /// <summary>
        /// Two separate checks on the command name. Delete parses the argument with
        /// Convert.ToInt32, and Edit passes it unchanged as ID in the edit page's query string.
        /// </summary>
        protected void GvConferenceData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                int ConferenceID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ConferenceID);
            }
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-conference" + "?ID=" + e.CommandArgument);
            }
        }

        /// <summary>
        /// A Delete command also raises RowDeleting, which the GridView requires to be handled;
        /// this handler rebinds with the saved sort.
        /// </summary>
        protected void GvConferenceData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
      
        protected void GvConferenceData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction on every click, whichever column is
            // clicked, and the column is saved only after this bind.
            BindConferenceDataGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Every get flips the stored direction: "" or "asc" becomes "desc", and "desc" becomes
        /// "asc". Other handlers read ViewState["sortOrder"] directly to avoid the flip.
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

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-conference");
        }
        
        /// <summary>
        /// The selected DDUpdateStatus value picks an action word, sent in ConferenceTitle along
        /// with the hidden field's value in UpdatedBy to UpdateStatusInBulkByAdmin. A return of 1
        /// rebinds and shows the success text; any other return shows the retry message. A value
        /// that matches no branch sends nothing, but the reset at the end still runs.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int Ret = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjConferenceData.ConferenceTitle = "Active";
                ObjConferenceData.UpdatedBy = hdnIDData.Value;
                Ret = ObjConferenceData.UpdateStatusInBulkByAdmin();
                if (Ret == 1)
                {
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjConferenceData.ConferenceTitle = "InActive";
                ObjConferenceData.UpdatedBy = hdnIDData.Value;
                Ret = ObjConferenceData.UpdateStatusInBulkByAdmin();
                if (Ret == 1)
                {
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjConferenceData.ConferenceTitle = "User";
                ObjConferenceData.UpdatedBy = hdnIDData.Value;
                Ret = ObjConferenceData.UpdateStatusInBulkByAdmin();
                if (Ret == 1)
                {
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjConferenceData.ConferenceTitle = "Public";
                ObjConferenceData.UpdatedBy = hdnIDData.Value;
                Ret = ObjConferenceData.UpdateStatusInBulkByAdmin();
                if (Ret == 1)
                {
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if(DDUpdateStatus.SelectedValue=="Delete")
            {
                ObjConferenceData.ConferenceTitle = "InActive";
                ObjConferenceData.UpdatedBy = hdnIDData.Value;
                Ret = ObjConferenceData.UpdateStatusInBulkByAdmin();
                if (Ret == 1)
                {
                    BindConferenceDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Both are reset after any branch so the next postback starts with no selection.
            // Setting SelectedValue to "0" requires DDUpdateStatus to have an item with that
            // value, otherwise it throws.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }

    }
}
