/*
 * Runs the admin form that adds or edits a conclusion paper category: name, a URL slug derived
 * from it, display order, active flag and four meta fields. Page_Load turns away requests without
 * an admin session. On first load it either loads the record for the ID query value and relabels
 * the button "Update", or proposes the next display order. btnSave_Click uses that label to choose
 * the save or update method. Each fills the shared ObjConclusionPaperCategory, treats any result
 * but -1 as success, and redirects to the category list with a message kept in Session for one
 * display.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdConclusionPaperCategory : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// One data object per request; Page_Load and both save paths fill its properties before
        /// each call.
        /// </summary>
        Component.ConclusionPaperCategory ObjConclusionPaperCategory = new Component.ConclusionPaperCategory();

        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // The redirect ends the response here, so the form is never built for a request
                // without an admin session.
                Response.Redirect("/LordeRex/login");
            }
            // The message set before the last redirect is shown once and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjConclusionPaperCategory.ConclusionPaperCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjConclusionPaperCategory.SelectConclusionPaperCategoryByID();
                    filldata(SqlReader);
                }
                else
                {
                    // A maximum of 12 proposes 13; 0 or less proposes 1.
                    int maxOrder = ObjConclusionPaperCategory.SelectMaxDisplayOrder();
                    if (maxOrder > 0) txtDisplayOrder.Text = ((maxOrder) + 1).ToString();
                    else txtDisplayOrder.Text = "1";
                }
            }

            // This is added on every request and in both modes, so each submit runs the same
            // client-side check first; a false return cancels the postback.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }
        /// <summary>
        /// Copies the record into the controls. With several rows the last one wins, with none the
        /// controls keep their first-load values, and the reader is closed after the loop.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtConclusionPaperCategory.Text = SqlReader["ConclusionPaperCategoryName"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // Convert.ToInt16 throws on a NULL (DBNull) status; any value but 1 leaves the box
                // unchecked.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1) chkStatus.Checked = true;
                else chkStatus.Checked = false;
            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button label, set in Page_Load and kept across postbacks, chooses the path.
            if (btnSave.Text == "Save") SaveConclusionPaperCategory();
            else if (btnSave.Text == "Update") UpdateConclusionPaperCategory();
        }

        private void SaveConclusionPaperCategory()
        {
            try
            {
                ObjConclusionPaperCategory.ConclusionPaperCategoryName = txtConclusionPaperCategory.Text;
                int ret;
                // Slug rules: "&" becomes "and", other runs of characters outside letters, digits
                // and underscore become one hyphen, and the result is lowercased, so "Law &
                // Ethics" gives "law-and-ethics".
                string strTitle = Regex.Replace(txtConclusionPaperCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjConclusionPaperCategory.ConclusionPaperCategoryNameURL = strTitle;

                // Convert.ToInt16 throws on empty, non-numeric or out-of-range input; the catch
                // below publishes the error and shows its message.
                ObjConclusionPaperCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked) ObjConclusionPaperCategory.ActiveStatus = 1;
                else ObjConclusionPaperCategory.ActiveStatus = 0;
                ObjConclusionPaperCategory.MetaTitle = txtMetaTitle.Text;
                ObjConclusionPaperCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjConclusionPaperCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConclusionPaperCategory.MetaSchema = txtMetaSchema.Text;

                ObjConclusionPaperCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                ret = ObjConclusionPaperCategory.SaveNewConclusionPaperCategory();
                // Only -1 is read as a duplicate; every other result is a success.
                if (ret != -1)
                {
                    Session["msg"] = "ConclusionPaper Category Added Successfully";
                    // The false argument keeps the thread from being aborted inside the try, so
                    // the catch never sees a redirect exception.
                    Response.Redirect("/LordeRex/conclusion-paper-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveConclusionPaperCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same steps as saving, plus the record ID from the query string and an UpdatedOn stamp in
        /// UTC.
        /// </summary>
        private void UpdateConclusionPaperCategory()
        {
            try
            {
                ObjConclusionPaperCategory.ConclusionPaperCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjConclusionPaperCategory.ConclusionPaperCategoryName = txtConclusionPaperCategory.Text;
                int ret;
                string strTitle = Regex.Replace(txtConclusionPaperCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjConclusionPaperCategory.ConclusionPaperCategoryNameURL = strTitle;
                ObjConclusionPaperCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked) ObjConclusionPaperCategory.ActiveStatus = 1;
                else ObjConclusionPaperCategory.ActiveStatus = 0;
                ObjConclusionPaperCategory.MetaTitle = txtMetaTitle.Text;
                ObjConclusionPaperCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjConclusionPaperCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConclusionPaperCategory.MetaSchema = txtMetaSchema.Text;
                ObjConclusionPaperCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                ObjConclusionPaperCategory.UpdatedOn = DateTime.UtcNow;
                ret = ObjConclusionPaperCategory.UpdateConclusionPaperCategoryByID();
                if (ret != -1)
                {
                    Session["msg"] = "ConclusionPaper Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/conclusion-paper-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateConclusionPaperCategory()", ex);
                lblError.Text = ex.Message;
            }
        }


        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Leaves without saving; a redirect without a false argument ends the response at
            // once.
            Response.Redirect("/LordeRex/conclusion-paper-category");
        }
    }
}
