/*
 * Admin page that lists locations in a GridView filtered by country, state, city and search text,
 * with sorting, paging, single deletes and an Excel export. The three dropdowns cascade: the state
 * list is loaded for the selected country and the city list for the selected state, and each list
 * starts with a "0" placeholder. Every filter change ends in BindLocationGrid, which reads all
 * filters back from the controls into the shared ObjLocationData component before loading the
 * grid. The sort column and direction live in ViewState between postbacks.
 */
using Component;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class ManageLocation : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        Component.Location ObjLocationData = new Component.Location();
        CommanFunction ObjComm = new CommanFunction();
        /// <summary>
        /// Decides the value BindLocationGrid sends in LocationName: "0" sends an empty string and
        /// any other value sends "1".
        /// </summary>
        string DisplayOnTrash = "0";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the redirect to login ends the response.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Order matters because each list reads the selection of the one above it, so
                // country is bound first, then state, then city. On the first request the state
                // and city lists are loaded for the "0" placeholder.
                BindDdCountry();
                BindDdState();
                BindDdCity();
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindLocationGrid("", "");
            }
        }

        #region Manage  DropDown
        #region Country
        private void BindDdCountry()
        {
            Component.Country objManageCountry = new Component.Country();
            objManageCountry.BindDdCountry(DdCountry, "CountryName", "CountryID");
            // The placeholder is inserted after binding, so it comes first and SelectedValue reads
            // "0" until the user picks an entry.
            DdCountry.Items.Insert(0, new ListItem("Select Country", "0"));
            objManageCountry = null;
        }
        protected void DdCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the country changes, the states are rebound and reset to "Select State", and
            // the cities with them.
            BindDdState();
            BindDdCity();
            BindLocationGrid("", "");
        }
        #endregion

        #region State
        private void BindDdState()
        {
            Component.StateData objManageState = new Component.StateData();
            // "0" is the "Select ..." placeholder value.
            objManageState.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            objManageState.BindDdState(DdState, "StateName", "StateID");
            DdState.Items.Insert(0, new ListItem("Select State", "0"));
            objManageState = null;
        }
        protected void DdState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BindDdCity rebuilds the cities for the new state, which resets the city list to its
            // placeholder.
            ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
            BindDdCity();
            BindLocationGrid("", "");
        }
        #endregion

        #region City
        private void BindDdCity()
        {
            Component.CityData objManageCity = new Component.CityData();
            objManageCity.StateID = Convert.ToInt32(DdState.SelectedValue);
            objManageCity.BindDdCity(DdCity, "CityName", "CityID");
            DdCity.Items.Insert(0, new ListItem("Select City", "0"));
            objManageCity = null;
        }
        protected void DdCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BindLocationGrid reads the three filters again from the dropdowns.
            ObjLocationData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
            ObjLocationData.CityID = Convert.ToInt32(DdCity.SelectedValue);
            BindLocationGrid("", "");
        }
        #endregion
        #endregion

        #region Button Events
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjLocationData.UpdatedBy = txtSerachData.Text;
            BindLocationGrid("", "");
        }
        #endregion

        #region Custom Function
        private void BindLocationGrid(string sortExp, string sortDir)
        {
            // LocationName is used here as a flag, not as a name filter.
            if (DisplayOnTrash == "0")
                ObjLocationData.LocationName = "";
            else
                ObjLocationData.LocationName = "1";

            ObjLocationData.UpdatedBy = txtSerachData.Text;
            // A placeholder selection passes 0 for that filter. The city is passed as selected,
            // which is also 0 for its placeholder.
            if (Convert.ToInt32(DdCountry.SelectedValue) == 0)
                ObjLocationData.CountryID = 0;
            else
                ObjLocationData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            if (Convert.ToInt32(DdState.SelectedValue) == 0)
                ObjLocationData.StateID = 0;
            else
                ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
            ObjLocationData.CityID = Convert.ToInt32(DdCity.SelectedValue);
            // SelectAllLocation must leave a DataTable in the grid's DataSource, which the else
            // branch casts and sorts.
            ObjLocationData.SelectAllLocation(GvLocation);
            // With no rows, the grid is hidden and the count label is cleared.
            if (GvLocation.Rows.Count == 0)
            {
                GvLocation.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFRow.Text = "";
            }
            else
            {
                DataTable dt = (DataTable)GvLocation.DataSource;
                DataView dv = dt.DefaultView;
                if (sortExp != string.Empty)
                {
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvLocation.DataSource = dv;
                GvLocation.DataBind();
                GvLocation.Visible = true;
                btnAdd.Visible = true;
                lblError.Text = "";
                // The count covers the whole loaded table, not the page. One row gives "The total
                // number of row available is : 1", and five rows use the plural wording.
                if (dt.Rows.Count > 1)  
                    lblTotalNoOFRow.Text = "The total number of rows available are : " + dt.Rows.Count.ToString();
                else
                    lblTotalNoOFRow.Text = "The total number of row available is : " + dt.Rows.Count.ToString();
            }
             
        }
        private void DeleteRecord(int LocationIDd)
        {
            try
            {
                ObjLocationData.LocationID = LocationIDd;
                // The deleting admin is taken from the session value, converted to a string.
                ObjLocationData.UpdatedBy = Convert.ToString(System.Web.HttpContext.Current.Session["Admin"]);
                int _result = ObjLocationData.DeleteLocationByLocationID();
                // 547, the SQL Server constraint-conflict number, is shown as "Related Record
                // Exist" without a rebind. Any other result is reported as a successful delete.
                if (_result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindLocationGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception sqlExc)
            {
                lblError.Text = sqlExc.Message;
            }

        }

        #endregion

        #region Manage GridView

        #region Page Index Change
        protected void GvLocation_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging reuses the stored sort, read straight from ViewState so the direction does
            // not flip.
            GvLocation.PageIndex = e.NewPageIndex;
            BindLocationGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region RowCommand Event
        protected void GvLocation_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-location?LocationID=" + e.CommandArgument.ToString());
            }
            else if (e.CommandName == "Delete")
            {
                // Convert.ToInt32 throws if the command argument is not a number.
                int _LocationID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(_LocationID);
            }
        }
        #endregion

        #region RowDeleting Event
        /// <summary>
        /// The GridView raises this event for a "Delete" command after RowCommand and throws if it
        /// has no handler, so this handler only rebinds.
        /// </summary>
        protected void GvLocation_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindLocationGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        #region Add Click
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-location");
        }
        #endregion

        #region GridView Sorting
        /// <summary>
        /// Each read flips the stored direction and returns the new value: "" or "asc" becomes
        /// "desc", and "desc" becomes "asc".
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
        protected void GvLocation_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The direction flips inside the sortOrder read, before the column is stored in
            // ViewState.
            BindLocationGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
        #endregion

        #region Download Seller
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            // The export is only offered when the grid shows rows. It exports the full dataset
            // from ExportLocationsIntoExcel, not the filtered grid.
            if (GvLocation.Rows.Count > 0)
            {
                DataSet dsLocations = ObjLocationData.ExportLocationsIntoExcel();
                this.ViewState["Data"] = dsLocations.Tables[0];
                DataTable dt = (DataTable)this.ViewState["Data"];
                // Columns.Remove throws an ArgumentException if the first table has no sno column.
                dt.Columns.Remove("sno");
                ObjComm.ExportGridView(dt, "demo-store-Delivery-Location");
            }
            else
                lblError.Text = "No record(s) to export";
        }
        /// <summary>
        /// Reloads the grid with the current filters and no sort.
        /// </summary>
        protected void btnBinData_Click(object sender, EventArgs e)
        {
            BindLocationGrid("", "");
        }
        #endregion

        #endregion


    }
}
