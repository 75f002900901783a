/*
 * Lists conclusion paper categories in an admin grid with filtering, search, sorting, paging,
 * display-order saving and bulk activate, deactivate and delete. BindConclusionPaperCategoryGrid
 * is the single refresh point. It copies the dropdown value into ConclusionPaperCategoryName and
 * the search text into UpdatedBy on the shared component, loads rows and sorts them through a
 * DataView. It then fills the grid and the active and inactive totals. The bulk buttons reuse
 * those same two properties to pass an action keyword and the selected IDs from hdnIDData, then
 * rebind, which puts the filter values back.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    public class ManageConclusionPaperCategory : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// Shared by filtering, delete, reorder and bulk updates. Each caller sets the properties
        /// the next call reads, and the same property can hold a filter in one call and an action
        /// in another.
        /// </summary>
        private Component.ConclusionPaperCategory ObjCategory = new Component.ConclusionPaperCategory();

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
        protected GridView GvConclusionPaperCategory;
        protected HtmlGenericControl PnlAction;
        protected Label lblTotalNoOFStore;
        protected Button btnDelete;
        protected Button btnInActive;
        protected Button btnActive;
        protected Footer Footer1;
        protected HiddenField hdnIDData;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so without an admin session nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both sort keys must exist before any postback, since later handlers call
                // ToString on them.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindConclusionPaperCategoryGrid("", "");

            }
            // Added on every load; each button posts back only when the client function
            // pagestatuscheck does not return false.
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
        }

        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjCategory.ConclusionPaperCategoryName = DdTeamType.SelectedValue;
            BindConclusionPaperCategoryGrid("", "");
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjCategory.UpdatedBy = txtSerachData.Text;
            BindConclusionPaperCategoryGrid("", "");
        }

        private void BindConclusionPaperCategoryGrid(string sortExp, string sortDir)
        {
            // Read on every bind, so paging, sorting and the rebinds after bulk actions all keep
            // the current dropdown filter and search text.
            ObjCategory.ConclusionPaperCategoryName = DdTeamType.SelectedValue;
            ObjCategory.UpdatedBy = txtSerachData.Text;
            ObjCategory.SelectAllConclusionPaperCategory(GvConclusionPaperCategory);
            // Rows holds only bound rows, so this test relies on the select call having bound the
            // grid with a DataTable as its DataSource. When there are no rows, the totals panel
            // and the bulk action panel are hidden too.
            if(GvConclusionPaperCategory.Rows.Count == 0)
            {
                GvConclusionPaperCategory.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dataTable = (DataTable)GvConclusionPaperCategory.DataSource;
                DataView dataView = dataTable.DefaultView;
                if (sortExp != string.Empty)
                {
                    dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvConclusionPaperCategory.DataSource = dataView;
                GvConclusionPaperCategory.DataBind();
                GvConclusionPaperCategory.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;
                // These filters run after DataBind, so they change only the counts and not the
                // rendered grid. The counts cover the whole table, not one page: 10 rows, 7 with
                // ActiveStatus 1 and 3 with 0, give totals of 10, 7 and 3. Rows with a null status
                // match neither filter.
                dataView.RowFilter = "ActiveStatus = 1";
                DataTable dtActive = dataView.ToTable();

                dataView.RowFilter = "ActiveStatus = 0";
                DataTable dtInActive = dataView.ToTable();

                ltrTotalData.Text = dataTable.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtInActive.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no of Conclusion Paper Category : " + dataTable.Rows.Count;
            }
        }

        private void DeleteRecord(int ConclusionPaperCategoryID)
        {
            int _Result = 0;
            try
            {
                ObjCategory.ConclusionPaperCategoryID = ConclusionPaperCategoryID;
                _Result = ObjCategory.DeletConclusionPaperCategoryByID();
                // 547 is read as related records blocking the delete; any other value counts as
                // success and rebinds with the stored sort.
                if (_Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void GvConclusionPaperCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvConclusionPaperCategory.PageIndex = e.NewPageIndex;
            // Uses the stored sort as it is; going through sortOrder here would flip the
            // direction.
            BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvConclusionPaperCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-conclusion-paper-category?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int _Id = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_Id);
            }
        }

        protected void GvConclusionPaperCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The grid raises RowDeleting after a Delete command, so a successful delete rebinds
            // twice; handling it also stops the grid from throwing for an unhandled delete.
            BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-conclusion-paper-category");
        }

        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string display_order = string.Empty;
                // Saves only the current page's rows, one update per row. An empty or non-numeric
                // box makes Convert.ToInt32 throw, which leaves earlier rows saved while the catch
                // logs the error, rebinds and shows it.
                for (int i = 0; i < GvConclusionPaperCategory.Rows.Count; i++)
                {
                    HiddenField Hid = (HiddenField)GvConclusionPaperCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txt_disp_order = (TextBox)GvConclusionPaperCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    display_order = txt_disp_order.Text;
                    ObjCategory.ConclusionPaperCategoryID = Convert.ToInt32(Hid.Value);
                    ObjCategory.DisplayOrder = Convert.ToInt32(txt_disp_order.Text);
                    ObjCategory.UpdateConclusionPaperCategoryDisplayOrder();
                }

                BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }

        protected void GvConclusionPaperCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sortOrder changes the stored direction when it is read, so it is read once; the
            // column is saved after the bind.
            BindConclusionPaperCategoryGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Each read toggles the stored value: "" or "asc" becomes "desc", "desc" becomes "asc",
        /// and the new value is returned. A new column keeps toggling rather than resetting.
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

        protected void btnActive_Click(object sender, EventArgs e)
        {
            int _result = 0;
            // The keyword "Active" travels in ConclusionPaperCategoryName and the IDs from
            // hdnIDData travel in UpdatedBy; the rebind after the update sets both back to the
            // filter values.
            ObjCategory.ConclusionPaperCategoryName = "Active";
            ObjCategory.UpdatedBy = hdnIDData.Value;

            _result = ObjCategory.UpdateStatusInBulkByAdmin();
            // Only a result of exactly 1 counts as success; any other value leaves the grid as it
            // was and shows the retry message.
            if (_result == 1)
            {
                BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            // Cleared so the same IDs are not sent again on a later postback.
            hdnIDData.Value = "";
        }

        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int _result = 0;
            // Same flow as btnActive_Click, with the keyword "InActive".
            ObjCategory.ConclusionPaperCategoryName = "InActive";
            ObjCategory.UpdatedBy = hdnIDData.Value;

            _result = ObjCategory.UpdateStatusInBulkByAdmin();
            if (_result == 1)
            {
                BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            hdnIDData.Value = "";
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int _result = 0;
            // Delete goes through the same bulk status call with the keyword "Delete"; any result
            // other than 1 is reported as related records existing.
            ObjCategory.ConclusionPaperCategoryName = "Delete";
            ObjCategory.UpdatedBy = hdnIDData.Value;

            _result = ObjCategory.UpdateStatusInBulkByAdmin();
            if (_result == 1)
            {
                BindConclusionPaperCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";
        }
    }
}
