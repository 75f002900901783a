/*
 * Admin list page for blog categories. After a session login check, the BlogCategory component
 * fills the grid using the search text, and the bind method sorts the grid's DataTable view and
 * shows a total. Paging, sorting, row delete, search and the display-order save all end in that
 * bind, with the sort column and direction kept in ViewState across postbacks. There is no status
 * filter, active count or bulk action here.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    /// <summary>
    /// Admin Category Management Page.
    /// </summary>
    public partial class ManageBlogCategory : System.Web.UI.Page
    {
        #region ClassInstance

        /// <summary>
        /// Error publisher, called only when saving display orders fails.
        /// </summary>
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// One component instance per request. Handlers set its properties just before each call.
        /// </summary>
        BlogCategory ObjCategory = new BlogCategory();

        #endregion

        #region Page_Load

        /// <summary>
        /// Admin Login Check.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            ///If Admin not Login then it goto Admin login page.
            if (Session["Admin"] == null)
            {
                // A redirect with only a URL ends the response, so nothing below runs without an
                // Admin session value.
                Response.Redirect("/LordeRex/login");
            }

            ///Bind Error And Message Lable.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            // Cleared after reading, so a stored message appears on one load only.
            Session["msg"] = null;

            ///Bind Grid.
            if (!IsPostBack)
            {
                // Seeded with empty strings because later rebinds call ToString() on both keys.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"]   = "";
                BindBlogCategoryGrid("", "");
            }
        }
        #endregion


        #region btnSearch_Click

        /// <summary>
        /// Search Click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The search text travels in UpdatedBy. The rebind reads the text box again and
            // applies no sort.
            ObjCategory.UpdatedBy = txtSerachData.Text;          
            BindBlogCategoryGrid("", "");
        }

        #endregion

        #region BindBlogCategoryGrid

        /// <summary>
        /// Bind Blog Category.
        /// </summary>
        private void BindBlogCategoryGrid(string sortExp, string sortDir)
        {         
            ObjCategory.UpdatedBy  = txtSerachData.Text;
            // The component fills and binds the grid. The else branch casts its DataSource to
            // DataTable and depends on that type.
            ObjCategory.SelectAllBlogCategory(GvBlogCategory);

            ///If Record Not Found
            if (GvBlogCategory.Rows.Count == 0)
            {
                // With no rows, only the grid is hidden and the total cleared.
                GvBlogCategory.Visible = false;
                lblError.Text          = "Record Not Found";
                lblTotalNoOFStore.Text = "";
            }
            else
            {
                ///Bind Blog Category Data In Grid.
                DataTable dt = (DataTable)GvBlogCategory.DataSource;
                // The table's DefaultView is sorted in place, without copying rows.
                DataView dv  = dt.DefaultView;

                if (sortExp != string.Empty)
                {
                    // Joins column and direction, for example "Col asc".
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }

                // Binding the view shows the sorted order. PageIndex, if a caller set it, selects
                // the page.
                GvBlogCategory.DataSource = dv;
                GvBlogCategory.DataBind();
                GvBlogCategory.Visible    = true;
                lblError.Text             = "";
                // The total counts every returned row, not just the visible page. With 25 rows at
                // 10 per page it still reads 25.
                lblTotalNoOFStore.Text    = "Total no of Blog Category : " + dt.Rows.Count.ToString();
            }
        }

        #endregion

        #region DeleteRecord
        private void DeleteRecord(int BlogCategoryID)
        {
            try
            {
                //Delete Blog Category.
                ObjCategory.BlogCategoryID = BlogCategoryID;
                // A result of 547 is handled as the related-record case: the message is shown
                // without a rebind.
                int result = ObjCategory.DeletBlogCategoryByID();
                                              
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    // Rebinds with the saved column and direction so the order is kept.
                    BindBlogCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                // On an exception only its message is shown, and the grid stays as it was.
                lblError.Text = ex.Message;            
            }
        }
        #endregion

        #region  GvBlogCategory_PageIndexChanging

        /// <summary>
        /// Page Index Changing.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewPageEventArgs</param>
        protected void GvBlogCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The index is set before the rebind, so that page is rendered.
            GvBlogCategory.PageIndex = e.NewPageIndex;
            BindBlogCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region  GvBlogCategory_RowCommand

        /// <summary>
        /// Row Command.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewCommandEventArgs</param>
        protected void GvBlogCategory_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // Opens the add/update page with the row's ID. The redirect ends the request.
                Response.Redirect("/LordeRex/addupd-blog-category?ID=" + e.CommandArgument.ToString());
            }
            if (e.CommandName == "Delete")
            {
                // CommandArgument must be a whole number, since Convert.ToInt32 throws on other
                // text.
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
        }

        #endregion

        #region GvBlogCategory_RowDeleting

        /// <summary>
        /// Row Deleting.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewDeleteEventArgs</param>
        protected void GvBlogCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // RowDeleting follows RowCommand, which has already deleted the row. This handler only
            // rebinds with the saved sort.
            BindBlogCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        #endregion

        #region btnAdd_Click

        /// <summary>
        /// Add Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-blog-category");
        }

        #endregion

        #region btnUpdateOrder_Click

        /// <summary>
        /// Update Order Click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            //Bind Category ID And DisplayOrder.
            try
            {   
                string display = string.Empty;
                // Each row on the current page is saved separately. If a later row has bad input,
                // earlier rows keep their new order and the rest are skipped.
                for (int i = 0; i < GvBlogCategory.Rows.Count; i++)
                {
                     // Both controls are looked up in the third cell (index 2), so the template
                     // column must stay there.
                     HiddenField hdfID = (HiddenField)GvBlogCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                     TextBox txtDisplay = (TextBox)GvBlogCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                     display = txtDisplay.Text;

                     ObjCategory.BlogCategoryID = Convert.ToInt32(hdfID.Value);
                     // Blank or non-numeric text throws FormatException and jumps to the catch.
                     ObjCategory.DisplayOrder = Convert.ToInt32(txtDisplay.Text);
                    ObjCategory.UpdateBlogCategoryDisplayOrder();                  
                }
                BindBlogCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // The failure is published, the grid is rebound with the saved sort, and the
                // exception message is shown.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindBlogCategoryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Grid Sorting

        /// <summary>
        /// Grid Sorting
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">GridViewSortEventArgs</param>
        protected void GvBlogCategory_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction first. The first click after load sorts
            // desc, the next asc.
            BindBlogCategoryGrid(e.SortExpression, sortOrder);
            // Saved after binding. Later rebinds reuse it with the direction already stored.
            ViewState["sortExp"] = e.SortExpression;
        }
        /// <summary>
        /// Every read of the getter toggles ViewState["sortOrder"] between asc and desc and returns
        /// the new value. Rebinds read the key directly and leave the direction unchanged.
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

    }
}
