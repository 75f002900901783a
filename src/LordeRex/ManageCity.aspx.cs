/*
 * Admin page that lists cities in a grid filtered by country and search text, with paging, column
 * sorting, edit links and delete. Each path rebinds through BindCityGrid, which loads rows through
 * a shared CityData object and re-sorts them in a DataView; the sort column and direction stay in
 * ViewState between postbacks. Requests without Session["Admin"] go to the login page.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Component;

namespace CyleVio.LordeRex
{
    /// <summary>
    /// Lists cities filtered by country and search text, with sorting, paging, edit and delete.
    /// </summary>
    public class ManageCity : System.Web.UI.Page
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
        protected GridView GvCity;
        protected Label lblTotalNoOFOrder;
        protected Footer Footer1;

        /// <summary>
        /// Shared within a request: DeleteRecord sets CityID, and BindCityGrid sets the search text
        /// and country before selecting.
        /// </summary>
        private CityData ObjCityData = new CityData();

        #region ======================Page Load========================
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
                // The country list must be bound before BindCityGrid, which parses
                // DdCountry.SelectedValue.
                BindDdCountry();
                // Both keys must exist before any handler calls ToString on them or reads
                // sortOrder.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindCityGrid("", "");
            }
        }
        #endregion

        #region =================================== Code Behind ============================
        private void BindDdCountry()
        {
            Component.Country ObjCountry = new Component.Country();
            ObjCountry.BindDdCountry(DdCountry, "CountryName", "CountryID");
            // The placeholder "0" lists the cities of every country.
            DdCountry.Items.Insert(0, new ListItem("Select Country", "0"));
        }
        #endregion

        #region ========================= Search Data Operation ================================
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            BindCityGrid("", "");
        }
        #endregion

        #region ================================= BindCityGrid =================================
        private void BindCityGrid(string sortExp, string sortDir)
        {
            ObjCityData.UpdatedBy = txtSerachData.Text;
            ObjCityData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            ObjCityData.SelectAllCity(GvCity);
            // Rows.Count counts the rows on the current page; zero hides the grid and clears the
            // total.
            if (GvCity.Rows.Count == 0)
            {
                GvCity.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFOrder.Text = "";
            }
            else
            {
                // The cast relies on SelectAllCity leaving a DataTable as DataSource; an
                // expression and a direction such as desc join as "expression desc" on its
                // DefaultView before the rebind.
                DataTable dtCity = (DataTable)GvCity.DataSource;
                DataView myView = dtCity.DefaultView;
                if (sortExp != string.Empty)
                {
                    myView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvCity.DataSource = myView;
                GvCity.DataBind();

                GvCity.Visible = true;
                lblError.Text = "";
                // The total counts every row of the table, not only the page shown.
                lblTotalNoOFOrder.Text = "Total no of Cities : " + dtCity.Rows.Count.ToString();
            }
        }
        #endregion

        #region ======================== DeleteRecord ==========================
        /// <summary>
        /// Result 547 is treated as "related records exist" and the grid is not rebound.
        /// </summary>
        private void DeleteRecord(int CityID)
        {
            // Any exception from the delete or the rebind is shown in lblError rather than leaving
            // the page.
            try
            {
                ObjCityData.CityID = CityID;
                int res = ObjCityData.DeleteCityByID();

                if (res == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    // Rebinds with the stored column and direction, read from ViewState so the
                    // direction is not flipped.
                    BindCityGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region ======================== DdCountry_SelectedIndexChanged ======================
        protected void DdCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindCityGrid("", "");
        }
        #endregion

        #region ======================== Grid Operations ==========================================
        protected void GvCity_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvCity.PageIndex = e.NewPageIndex;
            // Paging keeps the stored sort without flipping its direction.
            BindCityGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }

        protected void GvCity_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                // The null-conditional leaves an empty CityID in the query when the argument is
                // null.
                Response.Redirect("/LordeRex/addupd-city?CityID=" + e.CommandArgument?.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                DeleteRecord(Convert.ToInt32(e.CommandArgument));
            }
        }
        /// <summary>
        /// A Delete command also raises RowDeleting, and GridView throws when that event goes
        /// unhandled without a data source control; this rebinds with the stored sort.
        /// </summary>
        protected void GvCity_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindCityGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }

        /// <summary>
        /// Every read flips the stored value: "desc" becomes "asc", anything else, including the
        /// initial "", becomes "desc".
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

        protected void GvCity_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The first click on any header sorts descending; the column is stored after binding
            // for later rebinds.
            BindCityGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        #region ======================== NEW CITY =======================================
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-city");
        }
        #endregion
    }
}
