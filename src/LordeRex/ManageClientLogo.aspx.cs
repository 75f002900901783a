/*
 * Admin page that shows the client logos in GvClientLogo and acts on them once the
 * Session["Admin"] check passes. Paging, deleting, sorting and reordering all rebind through
 * BindClientLogoGrid. That method reloads the whole list through Component.ClientLogo and re-sorts
 * it with the expression and direction kept in ViewState, so each action keeps the user's sort.
 * Sort clicks flip the direction through the sortOrder getter, which changes ViewState each time
 * it is read. Delete and display order go through the one ClientLogo object, whose ID and order
 * fields are set just before each call.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    /// <summary>The client logos: list, sort, page, edit, delete and display order, as on the other manage pages.</summary>
    public class ManageClientLogo : System.Web.UI.Page
    {
        private Utility.ManageException ObjEx = new Utility.ManageException();
        private Component.ClientLogo ObjClientLogo = new Component.ClientLogo();

        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvClientLogo;
        protected Label lblTotalNoOFStore;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect with only a URL ends the response, so nothing below runs for a visitor
            // without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message left in Session["msg"] shows once and is then cleared, so a refresh does
            // not repeat it; a missing one becomes an empty label.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both keys start as empty strings because later handlers call ToString() on them,
                // which would throw on a missing entry.
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindClientLogoGrid("", "");
            }
        }

        private void BindClientLogoGrid(string sortExp, string sortDir)
        {
            ObjClientLogo.SelectAllClientLogo(GvClientLogo);
            if (GvClientLogo.Rows.Count == 0)
            {
                GvClientLogo.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFStore.Text = "";
            }
            else
            {
                DataView dataView = ((DataTable)GvClientLogo.DataSource).DefaultView;
                if (sortExp != string.Empty)
                {
                    // For example sortExp "Col" and sortDir "desc" give "Col desc"; an empty
                    // sortExp keeps the table's own order.
                    dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvClientLogo.DataSource = dataView;
                GvClientLogo.DataBind();
                GvClientLogo.Visible = true;
                lblError.Text = "";
                lblTotalNoOFStore.Text = "Total no. of Client : " + dataView.Count;
            }
        }

        private void DeleteRecord(int ClientLogoID)
        {
            try
            {
                ObjClientLogo.ClientLogoID = ClientLogoID;
                // 547 is the number SQL Server gives for a foreign key conflict, as does the SQL
                // stub's MapError. On 547 the logo stays while other records refer to it, and the
                // grid is not rebound.
                if (ObjClientLogo.DeletClientLogoByID() == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindClientLogoGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        protected void GvClientLogo_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvClientLogo.PageIndex = e.NewPageIndex;
            BindClientLogoGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvClientLogo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-client?ID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                // CommandArgument carries the logo ID, not a row index; the grid then also raises
                // RowDeleting, handled below.
                DeleteRecord(Convert.ToInt32(e.CommandArgument));
            }
        }

        /// <summary>
        /// This handler has to exist: a GridView bound in code throws when RowDeleting is raised
        /// without one.
        /// </summary>
        protected void GvClientLogo_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindClientLogoGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-client");
        }

        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Only rows of the current page are saved, one update per row. Text that is not a
                // whole number throws in Convert.ToInt32, after the earlier rows were already
                // written.
                for (int i = 0; i < GvClientLogo.Rows.Count; i++)
                {
                    HiddenField Hid = (HiddenField)GvClientLogo.Rows[i].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvClientLogo.Rows[i].FindControl("txtDisplayOrder");
                    ObjClientLogo.ClientLogoID = Convert.ToInt32(Hid.Value);
                    ObjClientLogo.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjClientLogo.UpdateClientLogoDisplayOrder();
                }
                lblMsg.Text = "Order Updated Successfully";
                BindClientLogoGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindClientLogoGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }

        protected void GvClientLogo_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sortOrder flips the stored direction on each read, whatever column was clicked: from
            // the initial empty string the first click sorts asc, the next desc.
            BindClientLogoGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        public string sortOrder
        {
            get
            {
                ViewState["sortOrder"] = ViewState["sortOrder"].ToString() == "desc" ? "asc" : "desc";
                return ViewState["sortOrder"].ToString();
            }
        }
    }
}
