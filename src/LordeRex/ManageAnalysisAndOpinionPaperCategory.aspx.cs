/*
 * Backs an admin page that lists analysis and opinion paper categories in a GridView, with
 * filtering, search, sorting, paging, display-order editing and bulk status changes. Each action
 * sets properties on the ObjCategory component, calls one of its methods, then rebuilds the grid
 * through BindAnalysisAndOpinionPaperCategoryGrid. The sort column and direction are kept in
 * ViewState under "sortExp" and "sortOrder", so paging, deletes and updates reapply the current
 * sort. Success text goes to lblMsg and failures to lblError.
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
    public partial class ManageAnalysisAndOpinionPaperCategory : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// A new page, and so a new component, exists for each request, so values set on it do not
        /// survive a postback; the bind sets its filters again from the controls each time.
        /// </summary>
        Component.AnalysisAndOpinionPaperCategory ObjCategory = new Component.AnalysisAndOpinionPaperCategory();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so nothing below runs without an admin session.
            if (Session["Admin"] == null)
            { Response.Redirect("/LordeRex/login"); }

            // A message stored in Session["msg"] is shown once and then cleared; handlers run
            // after Page_Load and may replace it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both keys must exist before a postback handler calls ToString on them; an empty
                // sortExp means the bind applies no sort.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindAnalysisAndOpinionPaperCategoryGrid("", "");
            }
            // Each bulk button posts back only when the client script pagestatuscheck returns
            // true.
            btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
            btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
        }


        protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjCategory.AnalysisAndOpinionPaperCategoryName = DdTeamType.SelectedValue;
            BindAnalysisAndOpinionPaperCategoryGrid("", "");
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjCategory.UpdatedBy = txtSerachData.Text;
            BindAnalysisAndOpinionPaperCategoryGrid("", "");
        }
        #region Bind Grid

        /// <summary>
        /// The select call is expected to bind a DataTable to the grid, since Rows is checked right
        /// after and DataSource is cast back to DataTable. A non-empty sortExp sorts the table's
        /// default view, for example "Col" with "desc" gives "Col desc", and the grid is bound
        /// again to that view.
        /// </summary>
        private void BindAnalysisAndOpinionPaperCategoryGrid(string sortExp, string sortDir)
        {
            ObjCategory.AnalysisAndOpinionPaperCategoryName = DdTeamType.SelectedValue;
            ObjCategory.UpdatedBy = txtSerachData.Text;
            ObjCategory.SelectAllAnalysisAndOpinionPaperCategory(GvAnalysisAndOpinionPaperCategory);
            if (GvAnalysisAndOpinionPaperCategory.Rows.Count == 0)
            {
                GvAnalysisAndOpinionPaperCategory.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
                PnlTotalData.Visible = false;
                PnlAction.Visible = false;
            }
            else
            {
                DataTable dtbl = (DataTable)GvAnalysisAndOpinionPaperCategory.DataSource;
                DataView DView = dtbl.DefaultView;
                if (sortExp != string.Empty)
                {
                    DView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvAnalysisAndOpinionPaperCategory.DataSource = DView;
                GvAnalysisAndOpinionPaperCategory.DataBind();
                GvAnalysisAndOpinionPaperCategory.Visible = true;
                lblError.Text = "";
                PnlTotalData.Visible = true;
                PnlAction.Visible = true;

                // The filters are set after DataBind, so the grid keeps every row; each ToTable
                // copies the rows passing the current filter so they can be counted. With 10 rows,
                // 7 at ActiveStatus 1 and 3 at 0, the literals show 10, 7 and 3; a row with any
                // other value falls into neither count.
                DView.RowFilter = "ActiveStatus = 1";
                DataTable dtblActive = DView.ToTable();
                DView.RowFilter = "ActiveStatus = 0";
                DataTable dtblInActive = DView.ToTable();

                ltrTotalData.Text = dtbl.Rows.Count.ToString();
                ltrTotalActiveData.Text = dtblActive.Rows.Count.ToString();
                ltrTotalInActiveData.Text = dtblInActive.Rows.Count.ToString();
                lblTotalNoOFStore.Text = "Total no of Analysis & Opinion Paper Category : " + dtbl.Rows.Count.ToString() + "";
            }
        }
        #endregion        

        #region Delete Record
        /// <summary>
        /// A result of 547 is reported as related records existing and the grid is left as it is;
        /// any other result is reported as deleted and the grid is reloaded with the saved sort.
        /// Exceptions are shown in lblError.
        /// </summary>
        private void DeleteRecord(int AnalysisAndOpinionPaperCategoryID)
        {
            try
            {
                ObjCategory.AnalysisAndOpinionPaperCategoryID = AnalysisAndOpinionPaperCategoryID;
                int result = ObjCategory.DeletAnalysisAndOpinionPaperCategoryByID();
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Grid events
        protected void GvAnalysisAndOpinionPaperCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvAnalysisAndOpinionPaperCategory.PageIndex = e.NewPageIndex;
            BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        /// <summary>
        /// CommandArgument carries the category ID: Edit passes it as the ID query value of the
        /// add/update page, and Delete converts it to int and deletes that row.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-analysis-and-opinion-paper-category?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
        }
        /// <summary>
        /// The GridView raises RowDeleting for a Delete command after RowCommand and throws if it
        /// has no handler; this one only rebinds.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-analysis-and-opinion-paper-category");
        }

        /// <summary>
        /// Saves the order typed in each row of the current grid page, reading the ID from
        /// HiddenField1 and the order from txtDisplayOrder in the third cell, with one component
        /// call per row. Empty or non-numeric text makes Convert.ToInt32 throw; rows handled before
        /// it stay saved, and the catch publishes the error, rebinds and shows the message.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                String DO = String.Empty;
                for (int i = 0; i < GvAnalysisAndOpinionPaperCategory.Rows.Count; i++)
                {
                    HiddenField hfCategoryID = (HiddenField)GvAnalysisAndOpinionPaperCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvAnalysisAndOpinionPaperCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    DO = txtDisplayOrder.Text;
                    ObjCategory.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(hfCategoryID.Value);
                    ObjCategory.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjCategory.UpdateAnalysisAndOpinionPaperCategoryDisplayOrder();
                }
                BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
            catch (Exception Ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", Ex);
                BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblError.Text = Ex.Message;
            }
        }
        /// <summary>
        /// Reading flips the stored direction and returns the new value: from "" or "asc" a read
        /// gives "desc", and the next read gives "asc". Only the sort handler reads it; other
        /// rebinds read ViewState directly and keep the direction.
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
        /// <summary>
        /// The direction flips on every header click, even when a different column is clicked; the
        /// expression is stored so later rebinds reuse it.
        /// </summary>
        protected void GvAnalysisAndOpinionPaperCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            BindAnalysisAndOpinionPaperCategoryGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Sends the action word "Active" in AnalysisAndOpinionPaperCategoryName and the posted
        /// hdnIDData value in UpdatedBy; only a result of 1 counts as success and reloads the grid.
        /// The hidden field is cleared either way.
        /// </summary>
        protected void btnActive_Click(object sender, EventArgs e)
        {
            int result = 0;
            ObjCategory.AnalysisAndOpinionPaperCategoryName = "Active";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();


            if (result == 1)
            {
                BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";

            hdnIDData.Value = "";
        }

        /// <summary>
        /// Same flow with the action word "InActive".
        /// </summary>
        protected void btnInActive_Click(object sender, EventArgs e)
        {
            int result = 0;
            ObjCategory.AnalysisAndOpinionPaperCategoryName = "InActive";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();


            if (result == 1)
            {
                BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
            hdnIDData.Value = "";
        }

        /// <summary>
        /// Same bulk call with the action word "Delete"; any result other than 1 is shown as
        /// related records existing.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            int result = 0;
            ObjCategory.AnalysisAndOpinionPaperCategoryName = "Delete";
            ObjCategory.UpdatedBy = hdnIDData.Value;
            result = ObjCategory.UpdateStatusInBulkByAdmin();


            if (result == 1)
            {
                BindAnalysisAndOpinionPaperCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblMsg.Text = "Record Successfully Delete";
            }
            else
                lblError.Text = "Related Record Exist";
        }
    }
}
