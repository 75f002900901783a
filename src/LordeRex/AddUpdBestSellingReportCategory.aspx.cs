/*
 * Admin form page that either creates a best-selling report category or edits the one whose ID
 * arrives in the query string. Page_Load sends requests with no Admin session to the login page,
 * shows and clears a one-time message carried in Session["msg"], and on first load either fills
 * the fields from the stored row or proposes the next display order. The save button's caption
 * selects the path. Save and Update each copy the form into the shared component object, derive a
 * URL slug from the name and call the component. On success they redirect to the list page with a
 * message for it; a -1 result shows a duplicate error instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    public partial class AddUpdBestSellingReportCategory : System.Web.UI.Page
    {
        #region " Page Load "

        /// <summary>
        /// One component instance per request, shared by Page_Load, SaveBestSellingReportCategory
        /// and UpdateBestSellingReportCategory. Each fills the properties a component method needs
        /// before calling it.
        /// </summary>
        Component.BestSellingReportCategory ObjBestSellingReportCategory = new Component.BestSellingReportCategory();
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// Holds the reader only between the select in Page_Load and filldata, which reads and
        /// closes it.
        /// </summary>
        System.Data.SqlClient.SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect without a second argument ends the request, so nothing below runs when no
            // admin is signed in.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // Shows a message an earlier request left in the session, then clears it so it appears
            // only once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (IsPostBack == false)
            {
                // An ID in the query string puts the page in edit mode; without one it is an add
                // form.
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    // The ID must be numeric. Otherwise
                    // Convert.ToInt32 throws and the page load fails.
                    ObjBestSellingReportCategory.BestSellingReportCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjBestSellingReportCategory.SelectBestSellingReportCategoryByID();
                    filldata(SqlReader);
                }
                else
                {
                    // Proposes one past the largest stored display order. A maximum of 7 fills in
                    // 8, while 0 or less, as with no rows, fills in 1.
                    int DisplayOrder = ObjBestSellingReportCategory.SelectMaxDisplayOrder();
                    if (DisplayOrder > 0)
                        txtDisplayOrder.Text = (DisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }
            // The button posts back only when the client function pagecheck() returns true.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        #endregion

        #region " Function "

        private void filldata(System.Data.SqlClient.SqlDataReader SqlReader)
        {
            // Copies each row into the form. With no row for the ID the fields keep their
            // defaults, and with several rows the last one wins.
            while (SqlReader.Read())
            {
                txtBestSellingReportCategory.Text = SqlReader["BestSellingReportCategoryName"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // Only a stored 1 checks the box; any other number clears it.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            // The reader is closed here, so the caller must not read from it afterwards.
            SqlReader.Close();
        }
        #endregion

        #region " Save Records "
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The caption set in Page_Load picks the path; a caption other than Save or Update
            // does nothing.
            if (btnSave.Text == "Save")
                SaveBestSellingReportCategory();
            else if (btnSave.Text == "Update")
                UpdateBestSellingReportCategory();
        }
        #endregion

        #region " Save Procedure "
        private void SaveBestSellingReportCategory()
        {
            try
            {
                int result;

                ObjBestSellingReportCategory.BestSellingReportCategoryName = txtBestSellingReportCategory.Text;
                // Builds the URL slug. "Food & Drink!" becomes "Food and Drink!", each run of
                // characters outside letters, digits and underscore becomes one space, trimming
                // gives "Food and Drink", then lowercasing and dashes give "food-and-drink".
                string strData = System.Text.RegularExpressions.Regex.Replace(txtBestSellingReportCategory.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                strData = strData.ToLower();
                strData = strData.Replace(" ", "-");
                ObjBestSellingReportCategory.BestSellingReportCategoryNameURL = strData;
                // Display order must be numeric and fit in a short. Otherwise the conversion
                // throws and the error is published and shown.
                ObjBestSellingReportCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                // The checkbox is stored as 1 or 0.
                if (chkStatus.Checked == true)
                    ObjBestSellingReportCategory.ActiveStatus = 1;
                else
                    ObjBestSellingReportCategory.ActiveStatus = 0;

                ObjBestSellingReportCategory.MetaTitle = txtMetaTitle.Text;
                ObjBestSellingReportCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjBestSellingReportCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBestSellingReportCategory.MetaSchema = txtMetaSchema.Text;
                // The session's Admin value is recorded as the editor.
                ObjBestSellingReportCategory.UpdatedBy = Convert.ToString(Session["Admin"]);

                result = ObjBestSellingReportCategory.SaveNewBestSellingReportCategory();
                // The component signals a duplicate with -1; any other result counts as success.
                if (result != -1)
                {
                    Session["msg"] = "BestSellingReport Category Added Successfully";
                    // Passing false keeps the redirect from aborting the thread, so the catch
                    // below is not entered by that abort. The success message is already in the
                    // session for the list page.
                    Response.Redirect("/LordeRex/best-selling-report-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception Ex)
            {
                // Any exception, including a failed number conversion, is published through the
                // exception helper and its message shown in lblError.
                ObjEx.PublishError("Error in procedure SaveBestSellingReportCategory()", Ex);
                lblError.Text = Ex.Message;
            }
            finally
            {
            }
        }
        #endregion

        #region " Update Procedure "
        private void UpdateBestSellingReportCategory()
        {
            try
            {
                // The row to update is always the one named by the query string ID.
                ObjBestSellingReportCategory.BestSellingReportCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjBestSellingReportCategory.BestSellingReportCategoryName = txtBestSellingReportCategory.Text;
                string strData = System.Text.RegularExpressions.Regex.Replace(txtBestSellingReportCategory.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                strData = strData.ToLower();
                strData = strData.Replace(" ", "-");
                ObjBestSellingReportCategory.BestSellingReportCategoryNameURL = strData;
                ObjBestSellingReportCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked == true)
                    ObjBestSellingReportCategory.ActiveStatus = 1;
                else
                    ObjBestSellingReportCategory.ActiveStatus = 0;

                ObjBestSellingReportCategory.MetaTitle = txtMetaTitle.Text;
                ObjBestSellingReportCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjBestSellingReportCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBestSellingReportCategory.MetaSchema = txtMetaSchema.Text;
                ObjBestSellingReportCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only the update path sets UpdatedOn, and it uses UTC.
                ObjBestSellingReportCategory.UpdatedOn = System.DateTime.UtcNow;

                int result = ObjBestSellingReportCategory.UpdateBestSellingReportCategoryByID();
                if (result != -1)
                {
                    Session["msg"] = "BestSellingReport Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/best-selling-report-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }

            }
            catch (Exception Ex)
            {
                ObjEx.PublishError("Error in procedure UpdateBestSellingReportCategory()", Ex);
                lblError.Text = Ex.Message;
            }
            finally
            {
            }
        }
        #endregion

        #region " Back "
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/best-selling-report-category");
        }
        #endregion
    }
}
