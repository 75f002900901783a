/*
 * Backs an admin page that lists analysis and opinion papers in a GridView. The list is filtered
 * by DdTeamType, a category dropdown and a search box, and it can be sorted and paged, with
 * per-row edit or delete and one bulk action chosen from DDUpdateStatus.
 * BindAnalysisAndOpinionPaperGrid joins the two dropdowns into one filter text and passes it, with
 * the search text, to the component. It then sorts the returned table and counts rows by status,
 * audience and home-page flags. The sort column and direction are kept in ViewState, so every
 * rebind after paging, deleting or a bulk action keeps them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
namespace CyleVio.LordeRex
{
    public partial class ManageAnalysisAndOpinionPaperData : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Recreated with each request; values that handlers set on it last only until the bind
        /// sets them again from the controls.
        /// </summary>
        Component.AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new Component.AnalysisAndOpinionPaperData();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so nothing below runs without an admin session.
            if (Session["Admin"] == null)
            { Response.Redirect("/LordeRex/login"); }

            // A message stored in Session["msg"] is shown once and then cleared; later handlers in
            // the same request may replace it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // The category list is filled before the first bind, because the bind reads its
                // selected value.
                BindDdAnalysisAndOpinionPaperCategory();
                // Both keys must exist before any postback handler calls ToString on them.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindAnalysisAndOpinionPaperGrid("", "");
            }
            // The bulk action posts back only when the client script pagestatuscheck returns true.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = DdTeamType.SelectedValue;
            BindAnalysisAndOpinionPaperGrid("", "");
        }
        /// <summary>
        /// Binds category names as text and IDs as values, then puts "Select Category" with value
        /// "0" first; the grid bind treats "0" as no category filter.
        /// </summary>
        private void BindDdAnalysisAndOpinionPaperCategory()
        {
            Component.AnalysisAndOpinionPaperCategory ObjCategory = new Component.AnalysisAndOpinionPaperCategory();
            ObjCategory.SelectAllAnalysisAndOpinionPaperCategoryForDD(DdAnalysisAndOpinionPaperCategory, "AnalysisAndOpinionPaperCategoryName", "AnalysisAndOpinionPaperCategoryID");
            DdAnalysisAndOpinionPaperCategory.Items.Insert(0, new ListItem("Select Category", "0"));
            ObjCategory = null;
        }
        /// <summary>
        /// Convert.ToInt32 throws if the selected value is not numeric; the bind reads this
        /// dropdown itself when it builds the filter text.
        /// </summary>
        protected void DdAnalysisAndOpinionPaperCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(DdAnalysisAndOpinionPaperCategory.SelectedValue);
            BindAnalysisAndOpinionPaperGrid("", "");
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjAnalysisAndOpinionPaperData.UpdatedBy = txtSerachData.Text;
            BindAnalysisAndOpinionPaperGrid("", "");
        }
        #region Bind Grid

        /// <summary>
        /// Builds a filter text from the two dropdowns and passes it in
        /// AnalysisAndOpinionPaperTitle, with the search text in UpdatedBy. With DdTeamType empty
        /// and category 7 chosen, the filter is "AnalysisAndOpinionPaperCategoryID IN (7)". With
        /// DdTeamType value "X" as well, it becomes "X and AnalysisAndOpinionPaperCategoryID IN
        /// (7)". With category "0", only the DdTeamType value, or an empty string, is sent.
        /// </summary>
        private void BindAnalysisAndOpinionPaperGrid(string sortExp, string sortDir)
        {
            string filter = "";
            if (DdTeamType.SelectedValue != "")
                filter = DdTeamType.SelectedValue;
            if (DdAnalysisAndOpinionPaperCategory.SelectedValue != "0")
            {
                // Converting the category value to int and back means only an integer's text
                // enters the filter; a non-numeric value throws.
                if (filter != "")
                    filter = filter + " and AnalysisAndOpinionPaperCategoryID IN (" + Convert.ToInt32(DdAnalysisAndOpinionPaperCategory.SelectedValue).ToString() + ")";
                else
                    filter = "AnalysisAndOpinionPaperCategoryID IN (" + Convert.ToInt32(DdAnalysisAndOpinionPaperCategory.SelectedValue).ToString() + ")";
            }
            ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = filter;
            ObjAnalysisAndOpinionPaperData.UpdatedBy = txtSerachData.Text;
            // The select call is expected to bind a DataTable to the grid, since Rows is checked
            // next and DataSource is cast back to DataTable.
            ObjAnalysisAndOpinionPaperData.SelectAllAnalysisAndOpinionPaperByAnalysisAndOpinionPaperCategoryIDorNot(GvAnalysisAndOpinionPaperData);
            // Rows counts only the current page; when it is empty, the grid and totals are hidden
            // and "Record Not Found" is shown.
            if (GvAnalysisAndOpinionPaperData.Rows.Count == 0)
            {
                GvAnalysisAndOpinionPaperData.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
            }
            else
            {
                DataTable dtbl = (DataTable)GvAnalysisAndOpinionPaperData.DataSource;
                DataView DView = dtbl.DefaultView;
                // For sortExp "Col" and sortDir "asc" the view sorts by "Col asc", and the grid is
                // bound again to that view.
                if (sortExp != string.Empty)
                {
                    DView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvAnalysisAndOpinionPaperData.DataSource = DView;
                GvAnalysisAndOpinionPaperData.DataBind();
                GvAnalysisAndOpinionPaperData.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;

                // The filters are applied after DataBind, so the grid keeps all rows; each ToTable
                // copies the rows passing the current filter so they can be counted. A row with a
                // flag other than 0 or 1 is in neither count of that pair, so a pair sums to the
                // total only when every flag is 0 or 1.
                DView.RowFilter = "ActiveStatus=1";
                DataTable dtblActive = DView.ToTable();
                DView.RowFilter = "ActiveStatus=0";
                DataTable dtblInActive = DView.ToTable();

                DView.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dtblPublicData = DView.ToTable();
                DView.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dtblUserData = DView.ToTable();

                DView.RowFilter = "DisplayOnHome=1";
                DataTable dtblHomeData = DView.ToTable();

                // The total counts the whole returned table across all grid pages, not just the
                // page shown.
                ltrTotalData.Text = dtbl.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtblActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtblInActive.Rows.Count.ToString();
                ltrDisplayOnHomeData.Text = dtblHomeData.Rows.Count.ToString();
                ltrTotalUserData.Text = dtblUserData.Rows.Count.ToString();
                ltrTotalPublicData.Text = dtblPublicData.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no. of Analysis & Opinion Paper : " + dtbl.Rows.Count.ToString() + "";
            }
        }
        #endregion        

        #region Delete Record

        /// <summary>
        /// A result of 547 is reported as related records existing and the grid is left as it is;
        /// any other result is reported as deleted and the grid reloads with the saved sort.
        /// Exceptions go to lblError.
        /// </summary>
        private void DeleteRecord(int AnalysisAndOpinionPaperDataID)
        {
            int result = 0;
            try
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperID = AnalysisAndOpinionPaperDataID;
                result = ObjAnalysisAndOpinionPaperData.DeleteAnalysisAndOpinionPaperByAnalysisAndOpinionPaperID();
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Grid events
        /// <summary>
        /// The page index is set before rebinding because the grid keeps no data between requests;
        /// the saved sort is reused unchanged.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvAnalysisAndOpinionPaperData.PageIndex = e.NewPageIndex;
            BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        /// <summary>
        /// CommandArgument carries the paper ID: Delete converts it to int and removes that row,
        /// and Edit passes it as the ID query value of the add/update page.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-analysis-and-opinion-paper?ID=" + e.CommandArgument);
            }
        }

        /// <summary>
        /// The GridView raises RowDeleting for a Delete command after RowCommand and throws if no
        /// handler is attached; this one rebinds.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        /// <summary>
        /// Every header click reverses the direction through sortOrder, even when a new column is
        /// clicked; the expression is stored for later rebinds.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperData_Sorting(object sender, GridViewSortEventArgs e)
        {
            BindAnalysisAndOpinionPaperGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion
        /// <summary>
        /// Reading flips the stored direction and returns it: from "" or "asc" a read gives "desc",
        /// and the next read gives "asc". Rebinds other than sorting read ViewState directly and
        /// keep the direction.
        /// </summary>
        public string sortOrder
        {
            get
            {
                if (this.ViewState["sortOrder"].ToString() == "desc")
                    this.ViewState["sortOrder"] = "asc";
                else this.ViewState["sortOrder"] = "desc";
                return this.ViewState["sortOrder"].ToString();
            }
            set
            {
                this.ViewState["sortOrder"] = value;
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-analysis-and-opinion-paper");
        }

        /// <summary>
        /// Turns the DDUpdateStatus value into an action word passed in
        /// AnalysisAndOpinionPaperTitle, with the posted hdnIDData value in UpdatedBy, and calls
        /// the bulk update once. For example, "ActiveStatus=0" sends "InActive" and
        /// "DisplayOnHome=0" sends "RemoveDisplayOnHome". Only a result of 1 counts as success and
        /// reloads the grid. A value that matches no branch makes no call.
        /// </summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            int result = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "Active";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "InActive";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "User";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "Public";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "DisplayOnHome";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "RemoveDisplayOnHome";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = "InActive";
                ObjAnalysisAndOpinionPaperData.UpdatedBy = hdnIDData.Value;
                result = ObjAnalysisAndOpinionPaperData.UpdateStatusInBulkByAdmin();
                if (result == 1)
                {
                    BindAnalysisAndOpinionPaperGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Both controls are reset whatever happened, so the posted IDs are not sent again and
            // the action dropdown returns to the item with value "0".
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
    }
}
