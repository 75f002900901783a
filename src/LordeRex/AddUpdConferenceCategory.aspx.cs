/*
 * Lets an admin add a new conference category or edit an existing one. An ID in the query string
 * selects edit mode. On first load an edit fills the form from the stored row, while a new
 * category gets a suggested display order. Saving copies the form into one shared
 * ConferenceCategory object and derives a URL slug from the name. The data layer's -1 is treated
 * as a duplicate, and any other result as success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Component;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Utility;

namespace CyleVio.LordeRex
{
    public class AddUpdConferenceCategory : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected TextBox txtConferenceCategory;
        protected TextBox txtDisplayOrder;
        protected CheckBox chkStatus;
        protected TextBox txtMetaTitle;
        protected TextBox txtMetaKeywords;
        protected TextBox txtMetaDescriptions;
        protected TextBox txtMetaSchema;
        protected CheckBox chkDisplay;
        protected Button btnSave;
        protected Button btnBack;
        protected Footer Footer1;

        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Shared by loading and saving within a request; each save path sets every field it sends
        /// before calling the data layer.
        /// </summary>
        ConferenceCategory ObjConferenceCategory = new ConferenceCategory();

        SqlDataReader SqlReader = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Without an admin session the response ends here and the visitor goes to the
                // login page.
                Response.Redirect("/LordeRex/login");
            }

            // A message set by the previous request is shown once and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjConferenceCategory.ConferenceCategoryID = Convert.ToInt32(Request.QueryString["ID"]);  
                    SqlReader =ObjConferenceCategory.SelectConferenceCategoryByID(); 
                    filldata(SqlReader);
                }
                else
                {
                    // Suggests the next slot after the highest existing order, so a maximum of 4
                    // gives "5". A result of 0 or less gives "1". The admin can still change it.
                    int maxOrder = ObjConferenceCategory.SelectMaxDisplayOrder(); 
                    if(maxOrder>0)
                        txtDisplayOrder.Text=(maxOrder+1).ToString();
                    else
                        txtDisplayOrder.Text="1";
                }

            }
            // The same client-side check guards both adding and editing.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtConferenceCategory.Text = SqlReader["ConferenceCategoryName"].ToString(); 
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // The status is read as a number, and only 1 ticks the box.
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
                SaveConferenceCategory(); 
            else if (btnSave.Text == "Update")
                UpdateConferenceCategory();
        }

        private void SaveConferenceCategory()
        {
            try
            {
                ObjConferenceCategory.ConferenceCategoryName = txtConferenceCategory.Text; 
                
                int cnt;
                // Builds the URL slug: "&" becomes "and", runs of other characters become single
                // dashes, and the whole is lowercased. For example, "Arts & Design" gives
                // "arts-and-design".
                string categoryNameURL = Regex.Replace(txtConferenceCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                categoryNameURL = categoryNameURL.ToLower();
                categoryNameURL = categoryNameURL.Replace(" ", "-");
                ObjConferenceCategory.ConferenceCategoryNameURL = categoryNameURL;              
                // Display order must parse as a 16-bit integer, or the exception is logged, shown and the
                // form stays on the page.
                ObjConferenceCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjConferenceCategory.ActiveStatus = 1;
                else
                    ObjConferenceCategory.ActiveStatus = 0;
                ObjConferenceCategory.MetaTitle = txtMetaTitle.Text;
                ObjConferenceCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjConferenceCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConferenceCategory.MetaSchema = txtMetaSchema.Text;
                ObjConferenceCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                
                cnt =ObjConferenceCategory.SaveNewConferenceCategory(); 
                // Only -1 is read as a duplicate; any other return value counts as a successful
                // insert.
                if (cnt != -1)
                {                   
                    Session["msg"] = "Conference Category Added Successfully";
                    // With false the response is not ended, so no abort exception reaches the
                    // catch below.
                    Response.Redirect("/LordeRex/conference-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveConferenceCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateConferenceCategory()
        {
            try
            {               
                // A missing ID becomes 0 rather than throwing, because Convert.ToInt32 turns a
                // null string into 0. A non-numeric ID throws and is caught below.
                ObjConferenceCategory.ConferenceCategoryID = Convert.ToInt32(Request.QueryString["ID"]);   
                ObjConferenceCategory.ConferenceCategoryName = txtConferenceCategory.Text;  
                
                int cnt;
                string categoryNameURL = Regex.Replace(txtConferenceCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                categoryNameURL = categoryNameURL.ToLower();
                categoryNameURL = categoryNameURL.Replace(" ", "-");
                ObjConferenceCategory.ConferenceCategoryNameURL = categoryNameURL;                
                ObjConferenceCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);                
                if (chkStatus.Checked)
                    ObjConferenceCategory.ActiveStatus = 1;
                else
                    ObjConferenceCategory.ActiveStatus = 0;
                ObjConferenceCategory.MetaTitle = txtMetaTitle.Text;
                ObjConferenceCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjConferenceCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConferenceCategory.MetaSchema = txtMetaSchema.Text;
                ObjConferenceCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // The update time is set in UTC here; only the update path sets it.
                ObjConferenceCategory.UpdatedOn = System.DateTime.UtcNow;
                
                cnt =ObjConferenceCategory.UpdateConferenceCategoryByID();   

                // As with saving, only -1 is read as a duplicate, and anything else redirects with
                // a success message.
                if (cnt != -1)
                {                   
                    Session["msg"] = "Conference Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/conference-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateConferenceCategory()", ex);
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Returns to the list without saving anything from the form.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/conference-category");
        }
    }
}
