/*
 * Admin page that lists blog posts filtered by status, category and search text, shows total,
 * active and inactive counts, and applies delete and bulk status actions. Every path ends in
 * BindBlogDataGrid, which loads rows through one shared BlogData object, re-sorts them in a
 * DataView and rebinds. The sort column and direction live in ViewState, so paging, delete and
 * bulk rebinds keep the current order. Requests without Session["Admin"] go to the login page.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Component;

namespace CyleVio.LordeRex
{
    /// <summary>Lists blog posts with status and category filters, search, counts, sorting and bulk status actions.</summary>
    public class ManageBlogData : System.Web.UI.Page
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
        protected DropDownList DdBlogCategory;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected GridView GvBlogData;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected DropDownList DDUpdateStatus;
        protected Button btnAction;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        /// <summary>
        /// Shared by the bind, delete and bulk paths in a request; BindBlogDataGrid reassigns
        /// BlogTitle and UpdatedBy before selecting, so values left by a bulk action do not reach
        /// the list query.
        /// </summary>
        BlogData ObjBlogData = new BlogData();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message left in the session by another page shows once, then is cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                new BlogCategory().SelectAllBlogCategoryForDD(DdBlogCategory, "BlogCategoryName", "BlogCategoryID");
                // Inserted before the first bind, because BindBlogDataGrid parses this list's
                // selected value with Convert.ToInt32.
                DdBlogCategory.Items.Insert(0, new ListItem("Select Blog Category", "0"));
                // Both keys must exist before any handler calls ToString on them or reads
                // sortOrder.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindBlogDataGrid("", "");
            }
            // The browser runs pagestatuscheck first; a false return cancels the postback.
            btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        protected void DdFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindBlogDataGrid("", "");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindBlogDataGrid("", "");
        }

        /// <summary>The status filter goes to SelectAllBlogData as a WHERE fragment in BlogTitle, the chosen category in BlogCategoryID.</summary>
        private void BindBlogDataGrid(string sortExp, string sortDir)
        {
            ObjBlogData.BlogTitle = DdTeamType.SelectedValue;
            ObjBlogData.BlogCategoryID = Convert.ToInt32(DdBlogCategory.SelectedValue);
            ObjBlogData.UpdatedBy = txtSerachData.Text;
            ObjBlogData.SelectAllBlogData(GvBlogData);

            // Rows.Count counts the rows on the grid's current page; zero hides the grid, the
            // totals and the action panel.
            if (GvBlogData.Rows.Count == 0)
            {
                GvBlogData.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                // The cast relies on SelectAllBlogData leaving a DataTable as DataSource;
                // rebinding through its DefaultView applies the sort, e.g. sortExp "BlogTitle" and
                // sortDir "desc" give Sort "BlogTitle desc".
                DataTable dttable = (DataTable)GvBlogData.DataSource;
                DataView dv = dttable.DefaultView;
                if (sortExp != string.Empty)
                {
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvBlogData.DataSource = dv;
                GvBlogData.DataBind();

                GvBlogData.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The grid has already taken its rows, so these filters only drive the counts;
                // e.g. 5 rows with 3 active and 2 inactive show 5, 3 and 2, the total coming from
                // the unfiltered table.
                dv.RowFilter = "ActiveStatus=1";
                ltrTotalActiveData.Text = dv.ToTable().Rows.Count.ToString();
                dv.RowFilter = "ActiveStatus=0";
                ltrTotalInActiveData.Text = dv.ToTable().Rows.Count.ToString();
                ltrTotalData.Text = dttable.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no. of Blog : " + dttable.Rows.Count.ToString();
            }
        }

        protected void GvBlogData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvBlogData.PageIndex = e.NewPageIndex;
            // Reads ViewState directly rather than sortOrder, so paging keeps the direction
            // instead of flipping it.
            BindBlogDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvBlogData_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-blog-data?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                ObjBlogData.BlogID = Convert.ToInt32(e.CommandArgument);
                ObjBlogData.DeletBlogDataByBlogID();
                lblMsg.Text = "Record Successfully Deleted";
                BindBlogDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
        }

        /// <summary>
        /// A Delete command also raises RowDeleting, and GridView throws when that event goes
        /// unhandled without a data source control; this handler rebinds once more with the stored
        /// sort.
        /// </summary>
        protected void GvBlogData_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindBlogDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-blog-data");
        }

        protected void GvBlogData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction, so each header click alternates,
            // starting with desc, even when the column changes; the column is stored after binding
            // for later rebinds.
            BindBlogDataGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>Every read flips the stored direction between "desc" and "asc" and returns the new value.</summary>
        public string sortOrder
        {
            get
            {
                ViewState["sortOrder"] = ViewState["sortOrder"].ToString() == "desc" ? "asc" : "desc";
                return ViewState["sortOrder"].ToString();
            }
            set
            {
                ViewState["sortOrder"] = value;
            }
        }

        /// <summary>The chosen action goes in BlogTitle (Active, InActive, Delete) and the selected IDs from hdnIDData in UpdatedBy.</summary>
        protected void btnAction_Click(object sender, EventArgs e)
        {
            // Pairs of dropdown value then action name: IndexOf finds the value and i + 1 its
            // name, e.g. "ActiveStatus=0" at 2 gives "InActive". A value not in the array leaves i
            // at -1 and nothing runs.
            string[] actions = { "ActiveStatus=1", "Active", "ActiveStatus=0", "InActive", "Delete", "Delete" };
            int i = Array.IndexOf(actions, DDUpdateStatus.SelectedValue);
            if (i >= 0)
            {
                ObjBlogData.BlogTitle = actions[i + 1];
                ObjBlogData.UpdatedBy = hdnIDData.Value;
                // Any result other than 1 shows the error and leaves the grid as it was.
                if (ObjBlogData.UpdateStatusInBulkByAdmin() == 1)
                {
                    BindBlogDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                    lblMsg.Text = "Record Successfully " + actions[i + 1];
                }
                else
                    lblError.Text = "Record Not Update, Please Try Again After Some Time";
            }
            // Cleared whatever the outcome, so the next action starts with no selection.
            hdnIDData.Value = "";
            DDUpdateStatus.SelectedValue = "0";
        }
    }
}
