/*
 * Lists conclusion papers in an admin grid with a category dropdown, a second filter dropdown,
 * text search, sorting, paging, single delete and bulk status changes. BindConclusionPaperDataGrid
 * joins the two dropdown choices into one filter string, passed in ConclusionPaperTitle with the
 * search text in UpdatedBy. It loads and sorts the rows, then fills the grid plus totals by status
 * and audience. btnAction_Click turns the chosen DDUpdateStatus option into an action keyword sent
 * through the same ConclusionPaperTitle property, with the selected IDs from hdnIDData, then
 * rebinds. Sort state is kept in ViewState and changed only by the Sorting handler.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace CyleVio.LordeRex
{
    public class ManageConclusionPaperData : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// One instance per request. ConclusionPaperTitle carries a filter string when loading and
        /// an action keyword during bulk updates, so each caller sets it just before its call.
        /// </summary>
        private Component.ConclusionPaperData ObjConclusionPaperData = new Component.ConclusionPaperData();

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
        protected Literal ltrTotalPublicData;
        protected Literal ltrTotalUserData;
        protected DropDownList DdTeamType;
        protected DropDownList DdConclusionPaperCategory;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected GridView GvConclusionPaperData;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected DropDownList DDUpdateStatus;
        protected Button btnAction;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so without an admin session nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message that another page left in Session is shown once and cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // The category list is filled before the first bind because the bind reads its
                // selected value.
                BindDdConclusionPaperCategory();
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindConclusionPaperDataGrid("", "");

            }
            // Added on every load; the action button posts back only when the client function
            // pagestatuscheck does not return false.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bind rebuilds ConclusionPaperTitle from both dropdowns, so the filter actually
            // used is the combined one.
            ObjConclusionPaperData.ConclusionPaperTitle = DdTeamType.SelectedValue;
            BindConclusionPaperDataGrid("", "");
        }

        private void BindDdConclusionPaperCategory()
        {
            Component.ConclusionPaperCategory _ObjConclusionPaperCategory = new Component.ConclusionPaperCategory();
            _ObjConclusionPaperCategory.SelectAllConclusionPaperCategoryForDD(DdConclusionPaperCategory, "ConclusionPaperCategoryName", "ConclusionPaperCategoryID");
            // Inserted after the list is filled so the placeholder stays first; its value "0" is
            // what the grid bind treats as no category filter.
            DdConclusionPaperCategory.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select Category", "0"));
            _ObjConclusionPaperCategory = null;
        }

        protected void DdConclusionPaperCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 accepts the placeholder "0"; the category also goes into the filter
            // string built in the bind.
            ObjConclusionPaperData.ConclusionPaperCategoryID = Convert.ToInt32(DdConclusionPaperCategory.SelectedValue);
            BindConclusionPaperDataGrid("", "");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjConclusionPaperData.UpdatedBy = txtSerachData.Text;
            BindConclusionPaperDataGrid("", "");
        }

        private void BindConclusionPaperDataGrid(string sortExp, string sortDir)
        {
            // Builds the filter from both dropdowns: the first dropdown's value is used as-is as
            // an expression, and a category other than "0" adds an IN clause. With first value V
            // and category 5 the result is "V and ConclusionPaperCategoryID IN (5)". With no first
            // value it is "ConclusionPaperCategoryID IN (5)", and with neither it stays empty.
            string strFilter = "";
            if (DdTeamType.SelectedValue != "")
                strFilter = DdTeamType.SelectedValue;
            if (DdConclusionPaperCategory.SelectedValue != "0")
            {
                if (strFilter != "")
                    strFilter = strFilter + " and ConclusionPaperCategoryID IN (" + Convert.ToInt32(DdConclusionPaperCategory.SelectedValue) + ")";
                else
                    strFilter = "ConclusionPaperCategoryID IN (" + Convert.ToInt32(DdConclusionPaperCategory.SelectedValue) + ")";
            }
            ObjConclusionPaperData.ConclusionPaperTitle = strFilter;
            // Set on every bind, so paging, sorting and the rebinds after actions keep the search
            // text.
            ObjConclusionPaperData.UpdatedBy = txtSerachData.Text;
            ObjConclusionPaperData.SelectAllConclusionPaperByConclusionPaperCategoryIDorNot(GvConclusionPaperData);
            // Rows holds only bound rows, so this test relies on the select call having bound the
            // grid with a DataTable as its DataSource. When there are no rows, the totals and
            // action panels are hidden.
            if (GvConclusionPaperData.Rows.Count == 0)
            {
                GvConclusionPaperData.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dataTable = (DataTable)GvConclusionPaperData.DataSource;
                DataView dataView = dataTable.DefaultView;
                if (sortExp != string.Empty)
                {
                    dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvConclusionPaperData.DataSource = dataView;
                GvConclusionPaperData.DataBind();
                GvConclusionPaperData.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;
                // These filters run after DataBind, so they affect only the counts and not the
                // rendered rows, and they count the whole table rather than one page. For 12 rows
                // with 8 active, 4 inactive, 5 with DisplayForUserOrPublic 1 and 7 with 0, the
                // totals read 12, 8, 4, 5 public and 7 user. Null values match no filter.
                dataView.RowFilter = "ActiveStatus=1";
                DataTable dtActive = dataView.ToTable();

                dataView.RowFilter = "ActiveStatus=0";
                DataTable dtInActive = dataView.ToTable();

                dataView.RowFilter = "DisplayForUserOrPublic=1";
                DataTable dtPublic = dataView.ToTable();

                dataView.RowFilter = "DisplayForUserOrPublic=0";
                DataTable dtUser = dataView.ToTable();

                ltrTotalData.Text = dataTable.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();
                ltrTotalUserData.Text = dtUser.Rows.Count.ToString();
                ltrTotalPublicData.Text = dtPublic.Rows.Count.ToString();

                lblTotalNoOFStore.Text = "Total no. of Conclusion Paper : " + dataTable.Rows.Count;
            }
        }
        private void DeleteRecord(int ConclusionPaperDataID)
        {
            int _Result = 0;
            try
            {
                ObjConclusionPaperData.ConclusionPaperID = ConclusionPaperDataID;
                _Result = ObjConclusionPaperData.DeleteConclusionPaperByConclusionPaperID();
                // 547 means related records blocked the delete; any other value is success and
                // rebinds with the stored sort.
                if (_Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void GvConclusionPaperData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvConclusionPaperData.PageIndex = e.NewPageIndex;
            // Uses the stored sort unchanged; reading sortOrder instead would flip the direction.
            BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvConclusionPaperData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                // A non-numeric CommandArgument makes Convert.ToInt32 throw here, outside
                // DeleteRecord's try block.
                int _Id = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_Id);
            }
            // Redirecting ends the request before the grid's own edit handling.
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-conclusion-paper?ID=" + e.CommandArgument);
            }
        }

        protected void GvConclusionPaperData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Raised by the grid after a Delete command, so a successful delete rebinds twice;
            // handling it also stops the grid from throwing for an unhandled delete.
            BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvConclusionPaperData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sortOrder toggles the stored direction when read, so it is read once; the column is
            // stored after the bind.
            BindConclusionPaperDataGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Each read toggles the stored value: "" or "asc" becomes "desc", "desc" becomes "asc",
        /// and the result is returned. The first click on a column therefore sorts descending.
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
            Response.Redirect("/LordeRex/addupd-conclusion-paper");
        }

        protected void btnAction_Click(object sender, EventArgs e)
        {
            // Maps the option value chosen in DDUpdateStatus to an action keyword. Each branch
            // sends the keyword in ConclusionPaperTitle and the IDs from hdnIDData in UpdatedBy
            // through one bulk call.
            int _result = 0;
            if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "Active";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;

                // Only a result of exactly 1 is success. It rebinds, which rebuilds
                // ConclusionPaperTitle from the dropdowns, then shows the message; any other
                // result leaves the grid unchanged.
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Active";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "InActive";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "User";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully User";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "Public";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Public";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=1")
            {
                // Sets the display-on-home flag, which the grid totals do not count.
                ObjConclusionPaperData.ConclusionPaperTitle = "DisplayOnHome";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "DisplayOnHome=0")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "RemoveDisplayOnHome";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully Remove from Display On Home";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            else if (DDUpdateStatus.SelectedValue == "Delete")
            {
                ObjConclusionPaperData.ConclusionPaperTitle = "InActive";
                ObjConclusionPaperData.UpdatedBy = hdnIDData.Value;
                _result = ObjConclusionPaperData.UpdateStatusInBulkByAdmin();
                if (_result == 1)
                {
                    BindConclusionPaperDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully InActive";
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Both are reset after any branch, including an unmatched option value, so the next
            // postback starts with no IDs and the option with value "0" selected.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
    }
}
