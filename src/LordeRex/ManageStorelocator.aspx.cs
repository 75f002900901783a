/*
 * Lists store locator entries for a signed-in admin in a sortable, pageable GridView. The admin
 * can add, edit and delete entries and save all display orders at once. There is no filter:
 * BindStorelocator has StoreLocatorData fill the grid, then re-sorts its DataTable through a
 * DataView and binds again. The sort column and direction live in ViewState. Both are set to empty
 * strings on first load, so every later rebind can call ToString on them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public class ManageStorelocator : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected Button btnAdd;
        protected Button btnUpdateOrder;
        protected GridView GvStorelocator;
        protected Label lblTotalNoOFRow;
        protected Footer Footer1;

        private StoreLocatorData ObjStoreloctor = new StoreLocatorData();
        private ManageException ObjEx = new ManageException();

        #region ===============Page Load========================
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Response.Redirect(string) ends the response, so nothing below it runs without an
                // admin session.
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindStorelocator("", "");
            }
        }

        #endregion

        #region ================================= BindStorelocator =================================
        /// <summary>
        /// Relies on SelectAllStoreLocator binding the grid and leaving a DataTable in DataSource.
        /// An expression E with direction "asc" sorts by "E asc"; an empty expression keeps the
        /// query order.
        /// </summary>
        private void BindStorelocator(string sortExp, string sortDir)
        {
            ObjStoreloctor.SelectAllStoreLocator(GvStorelocator);
            if (GvStorelocator.Rows.Count == 0)
            {
                GvStorelocator.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFRow.Text = "";
            }
            else
            {
                DataTable dtStoreLocator = (DataTable)GvStorelocator.DataSource;
                DataView myView = dtStoreLocator.DefaultView;
                if (sortExp != string.Empty)
                {
                    myView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvStorelocator.DataSource = myView;
                GvStorelocator.DataBind();

                GvStorelocator.Visible = true;
                lblError.Text = "";
                // Only the wording depends on the count: more than one row uses the plural
                // sentence, and a single row the singular.
                if (dtStoreLocator.Rows.Count > 1)
                    lblTotalNoOFRow.Text = "The total number of rows available are : " + dtStoreLocator.Rows.Count.ToString();
                else
                    lblTotalNoOFRow.Text = "The total number of row available is : " + dtStoreLocator.Rows.Count.ToString();
            }
        }
        #endregion

        #region ======================== DeleteRecord ==========================
        /// <summary>
        /// A 547 result shows the related-record message without rebinding. Other results rebind
        /// with the stored sort, and exceptions are shown in lblError.
        /// </summary>
        private void DeleteRecord(int StoreLocatorID)
        {
            int res = 0;

            try
            {
                ObjStoreloctor.StoreLocatorID = StoreLocatorID;
                res = ObjStoreloctor.DeletStoreLocatorByStoreLocatorID();
                if (res == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindStorelocator(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
                // Display the error in a friendly way on web page.
            }
        }

        #endregion

        #region ======================== CA Side Event Operations ==========================================
        protected void GvStorelocator_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvStorelocator.PageIndex = e.NewPageIndex;
            BindStorelocator(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        /// <summary>
        /// A non-numeric Delete argument throws FormatException outside DeleteRecord's try block.
        /// Edit leaves the page with the argument as StoreLocatorID.
        /// </summary>
        protected void GvStorelocator_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Delete")
            {
                int StoreLocatorID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(StoreLocatorID);
            }
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-store-locator?StoreLocatorID=" + e.CommandArgument?.ToString());
            }

        }
        /// <summary>
        /// A "Delete" command also raises RowDeleting, which GridView requires to be handled; this
        /// handler just rebinds.
        /// </summary>
        protected void GvStorelocator_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindStorelocator(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }

        #region ========================== GvStorelocator_Sorting ======================
        protected void GvStorelocator_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction before the bind, so the first sort
            // after load is descending. The expression is stored afterward for paging, deletes and
            // order saves.
            BindStorelocator(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-store-locator");
        }

        #region ======================================= Page Opeartions ==========================
        /// <summary>
        /// Every read toggles the stored value: "" and "asc" become "desc", and "desc" becomes
        /// "asc".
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

        #endregion

        #region btnUpdateOrder_Click ======================================= 
        /// <summary>
        /// Saves each visible row's display order from cell 5. A non-numeric value throws and stops
        /// the loop: the error is shown and the grid is rebound with what was saved.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {

            try
            {
                string Order = string.Empty;
                for (var i = 0; i < GvStorelocator.Rows.Count; i++)
                {
                    // The controls are looked up through cell 5. A row without them yields null,
                    // and the next access throws into the catch below.
                    HiddenField HiddenStorelocatorID = (HiddenField)GvStorelocator.Rows[i].Cells[5].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvStorelocator.Rows[i].Cells[5].FindControl("txtDisplayOrder");
                    Order = txtDisplayOrder.Text;
                    ObjStoreloctor.StoreLocatorID = Convert.ToInt32(HiddenStorelocatorID.Value);
                    ObjStoreloctor.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjStoreloctor.UpdateStoreLocatorDisplayOrder();
                }
                BindStorelocator(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
            catch (Exception ex)
            {
                // Logged through ManageException before the grid is rebound and the message shown.
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", ex);
                BindStorelocator(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblError.Text = ex.Message;
            }
        }
        #endregion
    }
}
