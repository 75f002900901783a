/*
 * Admin form that adds or edits one city under a chosen country and state. The mode comes from the
 * CityID query-string value and is kept in the save button's text. The state list depends on the
 * selected country, so BindDdState rebuilds it whenever the country changes and when filldata
 * loads a stored city. SaveCity and UpdateCity copy the form into the shared CityData object and
 * derive the URL alias from the city name. They then read the result code to redirect to the city
 * list or show an error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
using Component;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace CyleVio.LordeRex
{
    public partial class AddUpdCity : System.Web.UI.Page
    {
        private CommanFunction ObjComm = new CommanFunction();
        private ManageException ObjEx = new ManageException();
        private CityData ObjCity = new CityData();
        private SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The single-argument Redirect ends the request, so without an admin in session
            // nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // The country list must be bound before the states, because BindDdState reads the
                // selected country; on first load that is the "0" placeholder.
                BindDdCountry();
                BindDdState();
                // The query key here is CityID, not ID as on the blog pages.
                if (Request.QueryString["CityID"] != null)
                {
                    lblHeader.Text = "Update City";
                    btnSave.Text = "Update";
                    ObjCity.CityID = Convert.ToInt32(Request.QueryString["CityID"]);
                    SqlReader = ObjCity.SelectCityByCityID();
                    filldata(SqlReader);
                }
            }
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        private void BindDdCountry()
        {
            Country con = new Country();
            con.BindDdCountry(DdCountry, "CountryName", "CountryID");
            DdCountry.Items.Insert(0, new ListItem("Select Country", "0"));
            con = null;
        }

        private void BindDdState()
        {
            StateData obj = new StateData();
            // This reads the country list's current value, so the country must already be bound or
            // selected. The state list is rebuilt each time, and its choice resets to the
            // placeholder.
            if (Convert.ToInt32(DdCountry.SelectedValue) == 0)
                obj.CountryID = 0;
            else
                obj.CountryID = Convert.ToInt32(DdCountry.SelectedValue);

            obj.BindDdState(DdState, "StateName", "StateID");
            DdState.Items.Insert(0, new ListItem("Select State", "0"));

            obj = null;
        }
        protected void DdCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the country rebuilds the state list, which drops any earlier state choice.
            BindDdState();
        }

        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                // Order matters: the stored country is selected, its states are rebound, and only
                // then can the stored state be picked from that fresh list.
                DdCountry.SelectedValue = SqlReader["CountryID"].ToString();
                BindDdState();
                DdState.SelectedValue = SqlReader["StateID"].ToString();
                txtCity.Text = SqlReader["CityName"].ToString();
                // Only the value 1 ticks the box; any other number leaves it unticked.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveCity();
            else if (btnSave.Text == "Update")
                UpdateCity();
        }

        private void SaveCity()
        {
            int result;
            try
            {
                ObjCity.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                ObjCity.StateID = Convert.ToInt32(DdState.SelectedValue);
                ObjCity.CityName = txtCity.Text;
                // The alias is always rebuilt from the name, on update too, e.g. "St. John's"
                // gives "st-john-s".
                string cityURL = Regex.Replace(txtCity.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                cityURL = cityURL.ToLower();
                cityURL = cityURL.Replace(" ", "-");
                ObjCity.CityAlias = cityURL;

                if (chkStatus.Checked)
                    ObjCity.ActiveStatus = 1;
                else
                    ObjCity.ActiveStatus = 0;
                ObjCity.UpdatedBy = Convert.ToString(Session["Admin"]);
                result = ObjCity.SaveCity();
                // 1 means success, -1 a duplicate name, and anything else a general failure;
                // unlike the blog category page, other values are not taken as success.
                if (result == 1)
                {
                    Session["msg"] = "City Added Successfully";
                    // Passing false stops Redirect from throwing a thread abort into the catch
                    // below.
                    Response.Redirect("/LordeRex/city", false);
                }
                else if (result == -1)
                {
                    lblError.Text = "Duplicate Records. City name already exists!!";
                }
                else
                {
                    lblError.Text = "An error occured!! Please try after some time.";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveCity()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateCity()
        {
            try
            {
                // Postbacks keep the query string, so the city ID is read again; non-numeric text
                // throws and the catch reports it.
                ObjCity.CityID =Convert.ToInt32( Request.QueryString["CityID"]);
                ObjCity.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                ObjCity.StateID = Convert.ToInt32(DdState.SelectedValue);
                ObjCity.CityName = txtCity.Text;
                int result;
                string cityURL = Regex.Replace(txtCity.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                cityURL = cityURL.ToLower();
                cityURL = cityURL.Replace(" ", "-");
                ObjCity.CityAlias = cityURL;

                if (chkStatus.Checked)
                    ObjCity.ActiveStatus = 1;
                else
                    ObjCity.ActiveStatus = 0;
                ObjCity.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only updates set UpdatedOn; inserts send just UpdatedBy.
                ObjCity.UpdatedOn = DateTime.UtcNow;
                result = ObjCity.UpdateCity();
                // Same codes as SaveCity: 1 is success, -1 a duplicate, and any other value a
                // general failure.
                if (result == 1)
                {
                    Session["msg"] = "City Updated Successfully";
                    Response.Redirect("/LordeRex/city", false);
                }
                else if (result == -1)
                {
                    lblError.Text = "Dupicate Record. City name already exists!!";
                }
                else 
                {
                    lblError.Text = "An error occured!! Please try after some time.";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateCity()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/city");
        }
    }
}
