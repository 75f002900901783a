/*
 * Lists CMS pages in an admin grid with search, column sorting, paging, single-row delete and a
 * bulk save of display order. Each handler ends in BindCMSGrid. That method fetches rows through
 * the CMSData component, passing the search text in its UpdatedBy property, wraps the returned
 * DataTable in a sorted DataView and rebinds the grid. Sort column and direction sit in ViewState,
 * so paging, deleting and reordering keep the current sort. Only the Sorting handler changes them.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    public class ManageCMS : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new Utility.ManageException();
        private Component.CMSData ObjCMS = new Component.CMSData();

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvCMS;
        protected Label lblTotalNoOFStore;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request here, so a request without an admin session runs
            // nothing below.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Shows a message that another page left in Session once, then clears it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindCMSGrid("", "");

            }
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjCMS.UpdatedBy = txtSerachData.Text;
            BindCMSGrid("", "");
        }

        private void BindCMSGrid(string sortExp, string sortDir)
        {
            
            ObjCMS.UpdatedBy = txtSerachData.Text;
            ObjCMS.SelectAllCMSByCMSCMSIDorNot(GvCMS);
            // Rows holds only bound rows, so this test relies on the select call having bound
            // GvCMS with a DataTable as its DataSource; the cast below relies on that too.
            if (GvCMS.Rows.Count == 0)
            {
                GvCMS.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
            }
            else
            {
                DataTable dataTable = (DataTable)GvCMS.DataSource;
                DataView dataView = dataTable.DefaultView;
                if (sortExp != string.Empty)
                {
                    // For example, sortExp "Title" with sortDir "asc" gives the view sort "Title
                    // asc"; an empty sortExp keeps the table's own order.
                    dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvCMS.DataSource = dataView;
                GvCMS.DataBind();
                GvCMS.Visible = true;
                lblError.Text = "";
                lblTotalNoOFStore.Text = "Total no. of Page : " + dataTable.Rows.Count;
            }    
        }

        private void DeleteRecord(int CMSID)
        {
            int _Result = 0;
            try
            {
                ObjCMS.CMSID = CMSID;
                _Result = ObjCMS.DeleteCMSByCMSID();
                // A result of 547 is read as related records blocking the delete; any other value
                // counts as success.
                if (_Result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindCMSGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void GvCMS_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvCMS.PageIndex = e.NewPageIndex;
            // Reads ViewState directly rather than through sortOrder, so paging keeps the sort
            // direction instead of flipping it.
            BindCMSGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvCMS_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-page?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int _Id = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_Id);
            }
        }

        protected void GvCMS_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The grid raises this event after a Delete command, so a successful delete rebinds
            // twice; handling it also stops the grid from throwing for an unhandled delete.
            BindCMSGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-page");
        }

        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                string display_order = string.Empty;
                // Saves only the rows on the current page, one call per row. An empty or
                // non-numeric display order makes Convert.ToInt32 throw, which leaves earlier rows
                // saved while the catch rebinds and shows the error.
                for (int i = 0; i < GvCMS.Rows.Count; i++)
                {
                    HiddenField Hid = (HiddenField)GvCMS.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txt_disp_order = (TextBox)GvCMS.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    display_order = txt_disp_order.Text;
                    ObjCMS.CMSID = Convert.ToInt32(Hid.Value);
                    ObjCMS.DisplayOrder = Convert.ToInt32(txt_disp_order.Text);
                    ObjCMS.UpdateCMSDisplayOrder();
                }

                BindCMSGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindCMSGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }

        protected void GvCMS_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sortOrder flips the stored direction each time it is read, so it is read exactly
            // once here; the column is stored only after binding.
            BindCMSGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Each read toggles the stored value: from "" or "asc" it stores and returns "desc", and
        /// from "desc" it returns "asc". So the first click sorts descending, and switching to
        /// another column keeps toggling rather than restarting.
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
    }
}
