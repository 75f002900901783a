/*
 * Lists states for a signed-in admin in a sortable, pageable GridView, filtered by country and
 * search text. It links to a form for adding or editing a state and offers an in-grid delete.
 * BindStateGrid is the single binding path: it sets StateData's filters from the controls, lets
 * SelectAllState fill the grid and rebinds through a sorted DataView. The sort column and
 * direction are kept in ViewState. Both start as empty strings on first load, so later handlers
 * can call ToString on them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public class ManageState : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DdCountry;
        protected TextBox txtSerachData;
        protected Button btnSearch;
        protected Button btnAdd;
        protected GridView GvState;
        protected Label lblTotalNoOFOrder;
        protected Footer Footer1;

        private ManageException ObjEx = new ManageException();
        private StateData ObjStateData = new StateData();

        private string DisplayOnTrash = "0";//WRITE ONLY WHEN YOU NEED TO DISPLAY DELETED RECORD

        #region ======================Page Load========================
        protected void Page_Load(object sender, EventArgs e)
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
                // The country list is filled before the first bind, because BindStateGrid converts
                // its selected value to an int.
                BindDdCountry();
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindStateGrid("", "");
            }
        }
        #endregion

        #region =================================== Code Behind ============================
        private void BindDdCountry()
        {
            Component.Country ObjCountry = new Component.Country();
            ObjCountry.BindDdCountry(DdCountry, "CountryName", "CountryID");
            // The placeholder sits at index 0 with value "0", so a fresh page queries with
            // CountryID 0; every other value must be numeric for Convert.ToInt32.
            DdCountry.Items.Insert(0, new ListItem("Select Country", "0"));
        }
        #endregion

        #region ========================= Search Data Operation ================================

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjStateData.UpdatedBy = txtSerachData.Text;
            BindStateGrid("", "");
        }

        #endregion

        #region ================================= BindStateGrid =================================
        /// <summary>
        /// SelectAllState must leave a bound DataTable in GvState.DataSource, which is then sorted
        /// and rebound. The total counts every row returned, not only the current page.
        /// </summary>
        private void BindStateGrid(string sortExp, string sortDir)
        {
            // DisplayOnTrash is passed through StateName: "" when it is "0", and "1" otherwise.
            if (DisplayOnTrash == "0")
                ObjStateData.StateName = "";
            else
                ObjStateData.StateName = "1";
            ObjStateData.UpdatedBy = txtSerachData.Text;
            ObjStateData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            ObjStateData.SelectAllState(GvState);
            if (GvState.Rows.Count == 0)
            {
                GvState.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFOrder.Text = "";
            }
            else
            {
                DataTable dtState = (DataTable)GvState.DataSource;
                DataView myView = dtState.DefaultView;
                if (sortExp != string.Empty)
                {
                    // Example: an expression E with direction "desc" gives the Sort "E desc".
                    myView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvState.DataSource = myView;
                GvState.DataBind();

                GvState.Visible = true;
                lblError.Text = "";
                lblTotalNoOFOrder.Text = "Total no of States : " + dtState.Rows.Count.ToString();
            }
        }
        #endregion

        #region ======================== DeleteRecord ==========================
        /// <summary>
        /// Records the admin session value in UpdatedBy before deleting. A 547 result keeps the
        /// grid and shows the related-record message; anything else rebinds with the stored sort.
        /// </summary>
        private void DeleteRecord(int StateIDd)
        {

            try
            {
                ObjStateData.StateID = StateIDd;
                ObjStateData.UpdatedBy = Convert.ToString(HttpContext.Current.Session["Admin"]);
                int res = ObjStateData.DeleteStateByID();

                if (res == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindStateGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
                // Display the error in a friendly way on web page.
            }
        }

        #endregion

        #region ======================== DdCountry_SelectedIndexChanged ======================
        protected void DdCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BindStateGrid sets the country again from the control; changing the country drops
            // the current sort.
            ObjStateData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            BindStateGrid("", "");
        }
        #endregion

        #region ======================== CA Side Goid Operations ==========================================
        protected void GvState_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvState.PageIndex = e.NewPageIndex;
            BindStateGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        /// <summary>
        /// Edit redirects with the argument as StateID. Delete parses the argument as the state ID;
        /// a non-numeric value throws FormatException outside DeleteRecord's try block.
        /// </summary>
        protected void GvState_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-state?StateID=" + e.CommandArgument?.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                int StateID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(StateID);
            }
        }
        /// <summary>
        /// A "Delete" command also raises RowDeleting, and GridView throws if it is unhandled; this
        /// handler only rebinds.
        /// </summary>
        protected void GvState_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindStateGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #region ======================================= Page Opeartions ==========================
        /// <summary>
        /// Each read flips and stores the direction: "" or "asc" gives "desc", and "desc" gives
        /// "asc", so the first sort is descending.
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

        #region ========================== GvState_Sorting ======================
        protected void GvState_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The sortOrder read flips the direction before binding. The expression is saved
            // afterward for paging and deletes.
            BindStateGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        #region ======================== NEW STATE =======================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-state");
        }
        #endregion

        /// <summary>
        /// Rebinds with the current filters and no sort.
        /// </summary>
        protected void btnBinData_Click(object sender, EventArgs e)
        {
            BindStateGrid("", "");
        }
    }
}
