/*
 * Lets a logged-in admin add a location, or edit the one named by the LocationID query value,
 * choosing country, state and city from three cascading drop-down lists and entering a name, a pin
 * code and an active flag. The lists are bound in the order country, state, city, because each
 * later list is filtered by the values selected in the earlier ones. The two SelectedIndexChanged
 * handlers rebind the lists below the one that changed. Edit mode fills the form through filldata
 * and sets the button text to Update, which btnSave_Click reads to call SaveLocation or
 * UpdateLocation. Both write the fields plus a slug built from the name; a result of 1 redirects
 * to /LordeRex/location with a message, -1 reports a duplicate, and anything else a general error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public partial class AddUpdLocation : System.Web.UI.Page
    {
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// A new object is made for each request, so save and update set every field, LocationID
        /// included, again.
        /// </summary>
        Component.Location ObjLocationData = new Component.Location();
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region ADMIN LOGIN CHK

            // A missing admin session redirects to login; the one-argument Redirect ends the
            // request there.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            #endregion

            // A message left in Session is shown once and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // Binding runs only on the first load; on postbacks the lists keep their items and
                // selections from view state.
                BindDdCountry();
                BindDdState();
                BindDdCity();

                if (Request.QueryString["LocationID"] != null)
                {
                    lblHeader.Text = "Update Location";
                    btnSave.Text = "Update";
                    ObjLocationData.LocationID = Convert.ToInt32(Request.QueryString["LocationID"]);
                    SqlReader = ObjLocationData.SelectLocationByLocationID();
                    // filldata selects the stored country, state and city, replacing the
                    // placeholders chosen by the three bind calls above.
                    filldata(SqlReader);
                }
            }
            
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        private void BindDdCountry()
        {
            Component.Country objCountry = new Component.Country();
            objCountry.BindDdCountry(DdCountry, "CountryName", "CountryID");
            // The placeholder with value 0 goes first, so a fresh list reads as 0 until a country
            // is picked.
            DdCountry.Items.Insert(0, new ListItem("Select Country", "0"));
            objCountry = null;
        }

        private void BindDdState()
        {
            Component.StateData objState = new Component.StateData();
            // DdCountry must be bound before this runs: on an empty list SelectedValue is "" and
            // Convert.ToInt32 throws on it. With the placeholder selected, states are filtered by
            // country 0.
            objState.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
            objState.BindDdState(DdState, "StateName", "StateID");
            DdState.Items.Insert(0, new ListItem("Select State", "0"));
            objState = null;
        }

        /// <summary>
        /// The state list is refreshed here, and the city list with it, so no city of the earlier
        /// country and state is kept.
        /// </summary>
        protected void DdCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindDdState();
            BindDdCity();
        }

        /// <summary>
        /// A new state changes only the cities; the country and state lists keep their items.
        /// </summary>
        protected void DdState_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindDdCity();
        }

        private void BindDdCity()
        {
            Component.CityData objCity = new Component.CityData();

            // Country and state are both passed, with 0 standing for a placeholder. For example,
            // country 3 with the state placeholder gives CountryID 3 and StateID 0.
            if (Convert.ToInt32(DdCountry.SelectedValue) == 0)
                objCity.CountryID = 0;
            else
                objCity.CountryID = Convert.ToInt32(DdCountry.SelectedValue);

            if (Convert.ToInt32(DdState.SelectedValue) == 0)
                objCity.StateID = 0;
            else
                objCity.StateID = Convert.ToInt32(DdState.SelectedValue);

            objCity.BindDdCity(DdCity, "CityName", "CityID");
            DdCity.Items.Insert(0, new ListItem("Select City", "0"));
            objCity = null;
        }

        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                // The order matters because a DropDownList rejects a value it does not contain.
                // The state list is rebuilt for the stored country before its StateID is selected,
                // and the city list for that state before its CityID.
                DdCountry.SelectedValue = SqlReader["CountryID"].ToString();
                BindDdState();
                DdState.SelectedValue = SqlReader["StateID"].ToString();
                BindDdCity();
                DdCity.SelectedValue = SqlReader["CityID"].ToString();
                txtLocation.Text = SqlReader["LocationName"].ToString();
                txtPinCode.Text = SqlReader["LocationPincode"].ToString();

                // Only an ActiveStatus of 1 checks the box.
                if (Convert.ToInt32(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }

            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button text, kept in view state, picks add or update; any other text does
            // nothing.
            if (btnSave.Text == "Save")
                SaveLocation();

            else if (btnSave.Text == "Update")
                UpdateLocation();
        }

        private void SaveLocation()
        {
            int Res;
            try
            {
                ObjLocationData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
                ObjLocationData.CityID = Convert.ToInt32(DdCity.SelectedValue);
                ObjLocationData.LocationName = txtLocation.Text;
                ObjLocationData.LocationPinCode = txtPinCode.Text;

                //CREATE SEF URL
                string strEX = System.Text.RegularExpressions.Regex.Replace(txtLocation.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                // Each run of other characters becomes one space before the dashes: "St. John's
                // Road" becomes "St John s Road", then "st-john-s-road".
                strEX = strEX.ToLower(); strEX = strEX.Replace(" ", "-");
                ObjLocationData.LocationAlias = strEX;
                //END

                if (chkStatus.Checked)
                    ObjLocationData.ActiveStatus = 1;
                else
                    ObjLocationData.ActiveStatus = 0;

                ObjLocationData.UpdatedBy = Convert.ToString(Session["Admin"]);

                // Unlike the gallery and job pages, only 1 counts as success here; -1 means a
                // duplicate name and any other value a general failure.
                Res = ObjLocationData.SaveLocation();

                if (Res == 1)
                {
                    Session["msg"] = "Location Added Successfully";
                    // false lets the request finish, so no ThreadAbortException reaches the catch
                    // below.
                    Response.Redirect("/LordeRex/location", false);
                }
                else if(Res == -1)
                {
                    lblError.Text = "Duplicate Records. Location name already exists!!";
                }
                else
                {
                    lblError.Text = "An error occured!! Please try after some time.";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveLocation()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateLocation()
        {
            try
            {
                // LocationID is read from the query string again because the value set on first
                // load belonged to that earlier request.
                ObjLocationData.LocationID = Convert.ToInt32(Request.QueryString["LocationID"]);
                ObjLocationData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
                ObjLocationData.CityID = Convert.ToInt32(DdCity.SelectedValue);
                ObjLocationData.LocationName = txtLocation.Text;
                ObjLocationData.LocationPinCode = txtPinCode.Text;

                int Res;
                //CREATE SEF URL
                string strEX = System.Text.RegularExpressions.Regex.Replace(txtLocation.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strEX = strEX.ToLower(); strEX = strEX.Replace(" ", "-");
                ObjLocationData.LocationAlias = strEX;
                //END

                if (chkStatus.Checked)
                    ObjLocationData.ActiveStatus = 1;
                else
                    ObjLocationData.ActiveStatus = 0;

                // UpdatedOn is stamped in UTC on update only.
                ObjLocationData.UpdatedOn = DateTime.UtcNow;
                ObjLocationData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // The result codes are the same as in SaveLocation.
                Res = ObjLocationData.UpdateLocation();

                if (Res == 1)
                {
                    Session["msg"] = "Location Updated Successfully";
                    Response.Redirect("/LordeRex/location", false);
                }
                else if (Res == -1)
                {
                    lblError.Text = "Dupicate Record. Location name already exists!!";
                }
                else
                {
                    lblError.Text = "An error occured!! Please try after some time.";
                }
            }
            catch (Exception ex)
            {
                // The error is logged through ManageException and its message shown in lblError.
                ObjEx.PublishError("Error in procedure UpdateLocation()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/location");
        }
    }
}
