/*
 * Adds or edits a store location record, with a state, city and location chosen from three
 * cascading lists fixed to country 1. On first load the lists are bound in order. Then either an
 * existing row is loaded by StoreLocatorID or, for a new record, the display order is prefilled
 * with the next number. Changing the state rebinds the city list, and changing the city rebinds
 * the location list, each reading the current selections above it. On postback, btnSave_Click
 * chooses insert or update from the button caption; both fill the shared objStoreLocatorData and
 * branch on the returned code.
 */
namespace CyleVio.LordeRex
{
    using System;
    using System.Web;
    using Component;
    using System.Web.UI;
    using Utility;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    public partial class AddUpdStorelocator : System.Web.UI.Page
    {
        #region Global Variables
        CommanFunction ObjComm = new CommanFunction();
        ManageException ObjEx = new ManageException();
        StoreLocatorData objStoreLocatorData = new StoreLocatorData();
        SqlDataReader SqlReader;
        Component.Location ObjLocationData = new Component.Location();
        #endregion

        #region Page Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Redirect with one argument ends the response, so no list is bound for a request
            // without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // The session message is cleared here without being copied into lblMsg on this page.
            Session["msg"] = null;
            if (!(IsPostBack))
            {
                // The order matters: the city list reads DdState, and the location list reads both
                // DdState and DdCity. On first load both therefore start from the placeholder
                // value 0.
                BindDdStateData();
                BindDdCityData();
                BindDdLOcationData();
                if (Request.QueryString["StoreLocatorID"] != null)
                {
                    lblHeader.Text = "Update Location";
                    btnSave.Text = "Update";
                    objStoreLocatorData.StoreLocatorID = Convert.ToInt32(Request.QueryString["StoreLocatorID"]);
                    SqlReader = objStoreLocatorData.SelectStoreLocatorStoreLocatorID();
                    filldata(SqlReader);
                    // Update mode wires the button to pagecheck and new mode to pagecheck1, so the
                    // two modes run different client checks.
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
                else
                {
                    // A new record defaults to the next display order. For example, a max of 7
                    // prefills 8, and a max of 0 or less prefills 1.
                    int max = objStoreLocatorData.SelectMaxDisplayOrder();
                    if (max > 0)
                        txtDisplayOrder.Text = (max + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
            }

        }
        #endregion

        #region User DefinedFunction
        /// <summary>
        /// A fresh StateData is used on each call. The placeholder is inserted after binding, so it
        /// sits at index 0 with value 0.
        /// </summary>
        private void BindDdStateData()
        {
            StateData ObjStateData = new StateData();
            ObjStateData.CountryID = 1;
            ObjStateData.BindDdState(DdState, "StateName", "StateID");
            DdState.Items.Insert(0, new ListItem("Select State", "0"));
            ObjStateData = null;
        }
        /// <summary>
        /// Only the city list is rebound here. The location list is rebound when the city selection
        /// changes.
        /// </summary>
        protected void DdState_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindDdCityData();
        }
        /// <summary>
        /// Both branches give the converted state value, so the placeholder maps to StateID 0. A
        /// non-numeric value would throw in the conversion.
        /// </summary>
        private void BindDdCityData()
        {
            CityData ObjCityData= new CityData();
            ObjCityData.CountryID = 1;
            if (Convert.ToInt32(DdState.SelectedValue) == 0)
                ObjCityData.StateID = 0;
            else
                ObjCityData.StateID = Convert.ToInt32(DdState.SelectedValue);
            ObjCityData.BindDdCity(DdCity, "CityName", "CityID");
            DdCity.Items.Insert(0, new ListItem("Select City", "0"));
            ObjCityData = null;
        }
        protected void DdCity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BindDdLOcationData();
        }
        /// <summary>
        /// Locations are filtered by both the selected state and the selected city, and each
        /// placeholder passes through as 0.
        /// </summary>
        private void BindDdLOcationData()
        {
            Location ObjLocationData= new Location();
            ObjLocationData.CountryID = 1;
            if (Convert.ToInt32(DdState.SelectedValue) == 0)
                ObjLocationData.StateID = 0;
            else
                ObjLocationData.StateID = Convert.ToInt32(DdState.SelectedValue);
            if (Convert.ToInt32(DdCity.SelectedValue) == 0)
                ObjLocationData.CityID = 0;
            else
                ObjLocationData.CityID = Convert.ToInt32(DdCity.SelectedValue);
            ObjLocationData.BindDdLocation(DdLocation, "LocationName", "LocationID");
            DdLocation.Items.Insert(0, new ListItem("Select Location", "0"));
            ObjLocationData = null;
        }
        /// <summary>
        /// Each list is rebound right before its SelectedValue is set. The city list depends on the
        /// state, and the location list on both. A stored value that is no longer in the bound
        /// list is not selected, so the list stays on its placeholder.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
               
                txtStorelocatorTitle.Text = SqlReader["StoreLocatorTitle"].ToString();
                txtPhone.Text = SqlReader["StorelocatorPhone"].ToString();
                txtEmail.Text = SqlReader["StorelocatorEmail"].ToString();
                txtMapLink.Text = SqlReader["MapLink"].ToString();
                txtAddress.Text = SqlReader["Address"].ToString();
                txtlongitude.Text = SqlReader["longitude"].ToString();
                txtlatitude.Text = SqlReader["latitude"].ToString();
                BindDdStateData();
                if (DdState.Items.FindByValue(SqlReader["StateID"].ToString()) != null)
                    DdState.SelectedValue = SqlReader["StateID"].ToString();
                BindDdCityData();
                if (DdCity.Items.FindByValue(SqlReader["CityID"].ToString()) != null)
                    DdCity.SelectedValue = SqlReader["CityID"].ToString();
                BindDdLOcationData();
                txtFSSAI.Text = SqlReader["FSSAI"].ToString();
                if (DdLocation.Items.FindByValue(SqlReader["LocationID"].ToString()) != null)
                    DdLocation.SelectedValue = SqlReader["LocationID"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                // Here ActiveStatus is converted through Int32. Any value other than 1 clears the
                // box.
                if (Convert.ToInt32(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;

            }
            // The reader is closed once the loop has read every row.
            SqlReader.Close();

        }
        /// <summary>
        /// Copies the form into the shared objStoreLocatorData and inserts it. Unlike the state
        /// page, only a return of 1 counts as success: -1 reports a duplicate, and any other code
        /// shows a general error.
        /// </summary>
        private void SaveLocationData()
        {
            int retValue;
            string CImg = string.Empty;

            try
            {
                objStoreLocatorData.StoreLocatorTitle = txtStorelocatorTitle.Text;
                objStoreLocatorData.StorelocatorPhone = txtPhone.Text;
                objStoreLocatorData.StorelocatorEmail = txtEmail.Text;
                objStoreLocatorData.Address = txtAddress.Text;
                objStoreLocatorData.MapLink = txtMapLink.Text;
                objStoreLocatorData.FSSAI = txtFSSAI.Text;
                objStoreLocatorData.latitude = txtlatitude.Text;
                objStoreLocatorData.longitude = txtlongitude.Text;

                // Each placeholder converts to 0, so a list left unselected sends 0 as its id.
                objStoreLocatorData.StateID = Convert.ToInt32(DdState.SelectedValue);
                objStoreLocatorData.CityID = Convert.ToInt32(DdCity.SelectedValue);
                // DisplayOrder goes through Int16, so values above 32767 or
                // non-numeric text throw, and the catch below handles them.
                objStoreLocatorData.LocationID = Convert.ToInt32(DdLocation.SelectedValue);

                if (chkStatus.Checked)
                    objStoreLocatorData.ActiveStatus = 1;
                else
                    objStoreLocatorData.ActiveStatus = 0;

                objStoreLocatorData.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);

                retValue = objStoreLocatorData.SaveNewStoreLocator();
                if (retValue == 1)
                {
                    Session["msg"] = "Store Location Added Successfully";
                    // With false, the page lifecycle continues and no thread abort is raised
                    // inside the try block for the catch to publish.
                    Response.Redirect("/LordeRex/store-locator", false);

                }
                else if (retValue == -1)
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
                ObjEx.PublishError("Error in procedure SaveLocationData()", ex);
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Uses the same field mapping and return-code handling as SaveLocationData, plus the
        /// record id taken from the query string.
        /// </summary>
        private void UpdateLocationData()
        {
            string CImg = string.Empty;
            try
            {
                // The id is read from the query string on each postback. A missing value converts
                // to 0.
                objStoreLocatorData.StoreLocatorID = Convert.ToInt32(Request.QueryString["StoreLocatorID"]);
                objStoreLocatorData.StoreLocatorTitle = txtStorelocatorTitle.Text;
                objStoreLocatorData.StorelocatorPhone = txtPhone.Text;
                objStoreLocatorData.StorelocatorEmail = txtEmail.Text;
                objStoreLocatorData.Address = txtAddress.Text;
                objStoreLocatorData.FSSAI = txtFSSAI.Text;
                objStoreLocatorData.latitude = txtlatitude.Text;
                objStoreLocatorData.longitude = txtlongitude.Text;
                objStoreLocatorData.MapLink = txtMapLink.Text;
                objStoreLocatorData.StateID = Convert.ToInt32(DdState.SelectedValue);
                objStoreLocatorData.CityID = Convert.ToInt32(DdCity.SelectedValue);
                objStoreLocatorData.LocationID = Convert.ToInt32(DdLocation.SelectedValue);
                if (chkStatus.Checked)
                    objStoreLocatorData.ActiveStatus = 1;
                else
                    objStoreLocatorData.ActiveStatus = 0;

                // The display order passes through Int16, so text such as "40000" or "abc" throws
                // and lands in the catch below.
                objStoreLocatorData.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);

                int retValue = objStoreLocatorData.UpdateStoreLocatorBYStoreLocatorID();
                if (retValue == 1)
                {
                    Session["msg"] = "Location Updated Successfully";
                    Response.Redirect("/LordeRex/store-locator", false);
                }
                else if (retValue == -1)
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
                ObjEx.PublishError("Error in procedure UpdateLocationData()", ex);
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// The caption set during the first load selects insert or update. Any other caption does
        /// nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveLocationData();
            else if (btnSave.Text == "Update")
                UpdateLocationData();
        }
        /// <summary>
        /// This is outside any try block, so the default redirect, which ends the response, is
        /// used.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/store-locator");
        }
        #endregion


    }
}
