/*
 * Adds or edits one state record in the admin area. On first load, Page_Load fills the country
 * list. When a StateID query value is present, it switches the page to update mode and loads that
 * row through filldata. On postback, btnSave_Click picks SaveState or UpdateState by the button
 * caption. Both copy the form into the shared ObjStateData, derive a URL alias from the name, and
 * redirect to the state list on success. Messages pass between requests through Session["msg"],
 * which is shown once and then cleared.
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
    using System.Text.RegularExpressions;

    public partial class AddUpdState : System.Web.UI.Page
    {
        #region Global Variables
        ManageException ObjEx = new ManageException();
        StateData ObjStateData = new StateData();
        SqlDataReader SqlReader;
        Component.Country ObjCountry = new Component.Country();
        #endregion

        #region Page Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Redirect with one argument ends the response, so nothing after this runs for a
            // request without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Reading and then clearing the session message makes it appear on one request only,
            // such as the first load after a redirect from another admin page.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!(IsPostBack))
            {
                // The countries are bound before filldata runs, because setting a list's
                // SelectedValue to a value that is not in its items throws.
                BindDdCountry();
                if (Request.QueryString["StateID"] != null)
                {
                    lblHeader.Text = "Update State";
                    btnSave.Text = "Update";
                    // Convert.ToInt32 accepts only whole numbers. A non-numeric
                    // StateID throws here, outside any try block.
                    ObjStateData.StateID = Convert.ToInt32(Request.QueryString["StateID"]);
                    SqlReader = ObjStateData.SelectStateByStateID();
                    filldata(SqlReader);
                }
            }
            // This is added on every request. The client function's return value decides whether
            // the click posts back at all.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }
        #endregion

        #region User Defined Function
        private void BindDdCountry()
        {
            ObjCountry.BindDdCountry(DdCountry, "CountryName", "CountryID");
            DdCountry.Items.Insert(0, new ListItem("--Select Country--", "0"));
        }

        /// <summary>
        /// With several rows the last one wins, and with none the controls keep their current
        /// values. Any ActiveStatus other than 1 leaves the box unchecked.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdCountry.SelectedValue = SqlReader["CountryID"].ToString();
                txtState.Text = SqlReader["StateName"].ToString();
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            SqlReader.Close();
        }


        private void SaveState()
        {
            try
            {

                ObjStateData.StateName = txtState.Text;
                ObjStateData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                int retValue;
                // The alias is built from the name. & becomes "and", each run of characters other
                // than letters, digits and underscore becomes one space, and the result is
                // trimmed, lower-cased and has its spaces turned into hyphens. For example, "Jammu
                // & Kashmir (UT)" gives "jammu-and-kashmir-ut", and a name made only of symbols
                // gives an empty alias.
                string tempPage = Regex.Replace(txtState.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                tempPage = tempPage.ToLower();
                tempPage = tempPage.Replace(" ", "-");
                ObjStateData.StateAlias = tempPage;
               
                if (chkStatus.Checked)
                    ObjStateData.ActiveStatus = 1;
                else
                    ObjStateData.ActiveStatus = 0;
                ObjStateData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only -1 is treated as a duplicate. Any other return value counts as success.
                retValue = ObjStateData.SaveState();
                if (retValue != -1)
                {
                    Session["msg"] = "State name added successfully";
                    // Passing false stops the redirect from aborting the thread inside this try
                    // block, where the catch would otherwise publish it as an error.
                    Response.Redirect("/LordeRex/state", false);

                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }

            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveState()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateState()
        {
            try
            {
                // The id is read again from the query string on the postback rather than kept from
                // the first load.
                ObjStateData.StateID = Convert.ToInt32(Request.QueryString["StateID"]);
                ObjStateData.StateName = txtState.Text;
                ObjStateData.CountryID = Convert.ToInt32(DdCountry.SelectedValue);
                int retValue;
                // This uses the same alias rule as SaveState, so both paths store the same alias
                // for the same name.
                string tempPage = Regex.Replace(txtState.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                tempPage = tempPage.ToLower();
                tempPage = tempPage.Replace(" ", "-");
                ObjStateData.StateAlias = tempPage;
                // Only the update path stamps a time, and it uses UTC.
                ObjStateData.UpdatedOn = DateTime.UtcNow;
              
                if (chkStatus.Checked)
                    ObjStateData.ActiveStatus = 1;
                else
                    ObjStateData.ActiveStatus = 0;
                ObjStateData.UpdatedBy = Convert.ToString(Session["Admin"]);
                retValue = ObjStateData.UpdateState();
                if (retValue != -1)
                {
                    Session["msg"] = "State Name Updated Successfully";
                    Response.Redirect("/LordeRex/state", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateState()", ex);
                lblError.Text = ex.Message;
            }
        }

        #endregion

        #region Events
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The caption set during the first load decides the mode. Any caption other than Save
            // or Update does nothing.
            if (btnSave.Text == "Save")
            {
                SaveState();
            }
            else if (btnSave.Text == "Update")
            {
                UpdateState();
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/state");
        }
        #endregion
    }
}
