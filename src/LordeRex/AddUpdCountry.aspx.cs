/*
 * Runs an admin form that adds a country, or edits one when the query string carries CountryID.
 * Page_Load checks the admin session, shows the one-shot session message, and in edit mode loads
 * the stored name and status and sets the button to "Update", which btnSave_Click reads to pick
 * SaveCountry or UpdateCountry. Both build a lowercase hyphenated alias from the name and pass it
 * with the status and admin to the Country object. They redirect to the country list unless the
 * data layer returns -1.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Data.SqlClient;
using Component;
using Utility;


namespace CyleVio.LordeRex
{
    public partial class AddUpdCountry : System.Web.UI.Page
    {

        //Calling Component classes, Function classes
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Shared by the load and save paths; each sets its properties before calling the data
        /// layer.
        /// </summary>
        Country ObjCountryData = new Country();

        SqlDataReader SqlReader;

        #region Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {

                // Redirect with one argument ends the response, so an anonymous request goes no
                // further.
                Response.Redirect("/LordeRex/login");
            }
            

            lblMsg.Text = Convert.ToString(Session["msg"]);
            // Cleared so a message left by a redirect shows only once.
            Session["msg"] = null;

            if (!IsPostBack)
            {
                if (Request.QueryString["CountryID"] != null)
                {
                    // The button text set here is the mode flag that btnSave_Click reads on later
                    // postbacks.
                    lblHeader.Text = "Update Country";
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws for a non-numeric CountryID.
                    ObjCountryData.CountryID = Convert.ToInt32(Request.QueryString["CountryID"]);
                    SqlReader = ObjCountryData.SelectCountryByCountryID();
                    filldata(SqlReader);
                }


            }
            // Attached on every request, in both add and edit mode.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }
        #endregion

        #region User-Defined Methods

        /// <summary>
        /// Popuplate controls with existing data.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {

            // Every returned row is copied into the controls, so the last one wins.
            while (SqlReader.Read())
            {

                txtCountry.Text = SqlReader["CountryName"].ToString();
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1) chkStatus.Checked = true;
                else chkStatus.Checked = false;

            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
            {
                SaveCountry();

            }
            else if (btnSave.Text == "Update")
            {
                UpdateCountry();


            }


        }
        /// <summary>
        /// Save Country Data
        /// </summary>
        private void SaveCountry()
        {
            try
            {

                ObjCountryData.CountryName = txtCountry.Text;
                int X;
                Regex re = new Regex(@"[^a-zA-Z0-9_]+");
                // "&" becomes "and", every run of characters other than letters, digits and
                // underscores becomes one space, and the spaces then become hyphens. For example,
                // "Trinidad & Tobago" becomes "trinidad-and-tobago".
                String aliasTxt = re.Replace(txtCountry.Text.Replace("&", "and"), " ");

                aliasTxt = aliasTxt.Trim();
                aliasTxt = aliasTxt.ToLower();
                aliasTxt = aliasTxt.Replace(" ", "-");



                ObjCountryData.CountryAlias = aliasTxt;

                if (chkStatus.Checked) ObjCountryData.ActiveStatus = 1;
                else ObjCountryData.ActiveStatus = 0;
                ObjCountryData.UpdatedBy = Convert.ToString(Session["Admin"]);

                X = ObjCountryData.SaveCountry();

                // Any result but -1 counts as success here, while the conference page requires
                // exactly 1.
                if (X != -1)
                {
                    Session["msg"] = "Country name added successfully";
                    // Passing false keeps Redirect from ending the response inside the try, so no
                    // thread abort reaches the catch.
                    Response.Redirect("/LordeRex/country", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveCountry()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Update Country Data
        /// </summary>
        private void UpdateCountry()
        {

            try
            {
                // The ID is read again from the query string on submit.
                ObjCountryData.CountryID = Convert.ToInt32(Request.QueryString["CountryID"]);
                ObjCountryData.CountryName = txtCountry.Text;


                int X;
                Regex re = new Regex(@"[^a-zA-Z0-9_]+");
                // Same alias steps as SaveCountry, so a renamed country also gets a new alias.
                String aliasTxt = re.Replace(txtCountry.Text.Replace("&", "and"), " ");

                aliasTxt = aliasTxt.Trim();
                aliasTxt = aliasTxt.ToLower();
                aliasTxt = aliasTxt.Replace(" ", "-");

                ObjCountryData.CountryAlias = aliasTxt;

                ObjCountryData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only the update path sets UpdatedOn, using UTC.
                ObjCountryData.UpdatedOn = DateTime.UtcNow;
                if (chkStatus.Checked) ObjCountryData.ActiveStatus = 1;
                else ObjCountryData.ActiveStatus = 0;
                X = ObjCountryData.UpdateCountry();

                if (X != -1)
                {
                    Session["msg"] = "Country Name Updated Successfully";
                    Response.Redirect("/LordeRex/country", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }

            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateCountry()", ex);
                lblError.Text = ex.Message;
            }


        }

        #endregion
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/country");
        }
    }
}
