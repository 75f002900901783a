/*
 * Serves an admin form that creates a new analysis-and-opinion-paper category or edits an existing
 * one, chosen by whether the query string carries an ID. Page_Load sends visitors without an Admin
 * session to the login page, shows and then clears a one-shot message, and on first load either
 * fills the form through filldata or proposes the next display order. btnSave_Click picks the save
 * or update path from the button caption that Page_Load set. Both paths copy the form into the
 * shared component object, derive a URL slug from the name, and on success store a message in
 * session and redirect to the category list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace CyleVio.LordeRex
{
    public partial class AddUpdAnalysisAndOpinionPaperCategory : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// Shared by load, save and update; each path sets the properties the next component call
        /// needs on this one instance before calling it.
        /// </summary>
        Component.AnalysisAndOpinionPaperCategory ObjAnalysisAndOpinionPaperCategory = new Component.AnalysisAndOpinionPaperCategory();
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Response.Redirect with one argument ends the request here, so nothing below runs
                // for a visitor without an Admin session.
                Response.Redirect("/LordeRex/login");
            }
            // Shows a message left by a previous save or update before its redirect, then clears
            // it so it appears only once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    // The caption is the mode flag read by btnSave_Click; as button text it is
                    // kept in view state across postbacks. Convert.ToInt32 throws on a non-numeric
                    // ID.
                    btnSave.Text = "Update";
                    ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjAnalysisAndOpinionPaperCategory.SelectAnalysisAndOpinionPaperCategoryByID();
                    filldata(SqlReader);
                }
                else
                {
                    // For a new record proposes one past the highest stored order, e.g. a maximum
                    // of 7 gives 8; a result of zero or less gives 1.
                    int maxDisplayOrder = ObjAnalysisAndOpinionPaperCategory.SelectMaxDisplayOrder();
                    if (maxDisplayOrder > 0)
                        txtDisplayOrder.Text = (maxDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }
            // Runs the client function pagecheck before posting back; if it returns false the
            // click does not submit.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        private void filldata(SqlDataReader SqlReader)
        {
            // Every returned row is copied into the form, so if several rows came back the last
            // one's values remain; no row leaves the controls as they were.
            while (SqlReader.Read())
            {
                txtAnalysisAndOpinionPaperCategory.Text = SqlReader["AnalysisAndOpinionPaperCategoryName"].ToString();
                txtDisplayOrder.Text = (SqlReader["DisplayOrder"].ToString());
                txtMetaTitle.Text = (SqlReader["MetaTitle"].ToString());
                txtMetaKeywords.Text = (SqlReader["MetaKeywords"].ToString());
                txtMetaDescriptions.Text = (SqlReader["MetaDescriptions"].ToString());
                txtMetaSchema.Text = (SqlReader["MetaSchema"].ToString());
                // An ActiveStatus of 1 checks the box; any other value clears it.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Any caption other than these two does nothing.
            if (btnSave.Text == "Save")
                SaveAnalysisAndOpinionPaperCategory();
            else if (btnSave.Text == "Update")
                UpdateAnalysisAndOpinionPaperCategory();
        }

        private void SaveAnalysisAndOpinionPaperCategory()
        {
            try
            {
                ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryName = txtAnalysisAndOpinionPaperCategory.Text;

                // Builds the URL slug: & becomes and, each run of characters other than letters,
                // digits and underscore becomes one space, then it is trimmed, lower-cased and
                // joined with hyphens, e.g. "Risk & Policy: Q3" gives "risk-and-policy-q3".
                string strTitle = Regex.Replace(txtAnalysisAndOpinionPaperCategory.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");

                ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryNameURL = strTitle;
                // Convert.ToInt16 throws on non-numeric text or on values outside -32768 to 32767;
                // the catch below then shows that exception's message.
                ObjAnalysisAndOpinionPaperCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 1;
                else
                    ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 0;

                ObjAnalysisAndOpinionPaperCategory.MetaTitle = txtMetaTitle.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaSchema = txtMetaSchema.Text;

                ObjAnalysisAndOpinionPaperCategory.UpdatedBy = Convert.ToString(Session["Admin"]);

                // A return of -1 is treated as a rejected duplicate; any other value counts as
                // success.
                int Id = ObjAnalysisAndOpinionPaperCategory.SaveNewAnalysisAndOpinionPaperCategory();

                if (Id != -1)
                {
                    Session["msg"] = "AnalysisAndOpinionPaper Category Added Successfully";
                    // Passing false avoids the thread abort a plain redirect raises, which the
                    // catch below would otherwise log as an error.
                    Response.Redirect("/LordeRex/analysis-and-opinion-paper-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }

            }
            catch (Exception excep)
            {
                // Logs the failure and shows the exception text on the form, leaving the entered
                // values in place.
                ObjEx.PublishError("Error in procedure SaveAnalysisAndOpinionPaperCategory()", excep);
                lblError.Text = excep.Message;
            }
        }

        private void UpdateAnalysisAndOpinionPaperCategory()
        {
            try
            {
                // The ID is read from the query string again on postback, so the update targets
                // the record the page was opened for.
                ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryName = txtAnalysisAndOpinionPaperCategory.Text;

                string strTitle = Regex.Replace(txtAnalysisAndOpinionPaperCategory.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");

                ObjAnalysisAndOpinionPaperCategory.AnalysisAndOpinionPaperCategoryNameURL = strTitle;
                ObjAnalysisAndOpinionPaperCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 1;
                else
                    ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 0;

                ObjAnalysisAndOpinionPaperCategory.MetaTitle = txtMetaTitle.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjAnalysisAndOpinionPaperCategory.MetaSchema = txtMetaSchema.Text;

                ObjAnalysisAndOpinionPaperCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only the update path stamps UpdatedOn, in UTC.
                ObjAnalysisAndOpinionPaperCategory.UpdatedOn = DateTime.UtcNow;

                int Id = ObjAnalysisAndOpinionPaperCategory.UpdateAnalysisAndOpinionPaperCategoryByID();
                if (Id != -1)
                {
                    Session["msg"] = "AnalysisAndOpinionPaper Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/analysis-and-opinion-paper-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }

            }
            catch (Exception excep)
            {
                ObjEx.PublishError("Error in procedure UpdateAnalysisAndOpinionPaperCategory()", excep);
                lblError.Text = excep.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/analysis-and-opinion-paper-category");
        }
    }
}
