/*
 * Admin form that adds or edits one blog category. The mode comes from the ID query-string value
 * on the first request and is then kept only in the save button's text. Page_Load either fills the
 * form from the database through filldata or proposes the next display order. txtTitle_TextChanged
 * suggests a URL slug while adding, and btnSave_Click reads the button text to send the form to
 * SaveBlogCategory or UpdateBlogCategory. Both copy every field into the shared BlogCategory
 * object, call its data method, and on success leave a session message and return to the category
 * list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Component;
using System.Data.SqlClient;
using System.Web.UI.WebControls.Adapters;
using System.Text.RegularExpressions;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdBlogCategory : System.Web.UI.Page
    {
        private SqlDataReader SqlReader;
        private ManageException ObjEx = new ManageException();
        /// <summary>
        /// One entity object per request; each data call reads the properties set on it just
        /// before, such as BlogCategoryID before SelectBlogCategoryByID.
        /// </summary>
        private BlogCategory ObjBlogCategory = new BlogCategory();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The single-argument Redirect ends the request, so without an admin in session
            // nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // A message left in session by an earlier request is shown once, then cleared so a
            // refresh does not show it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            // Loading only on the first request keeps postbacks from overwriting what the user
            // typed with database values.
            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    //To Update
                    btnSave.Text = "Update";
                    // Non-numeric text makes Convert throw
                    // here.
                    ObjBlogCategory.BlogCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjBlogCategory.SelectBlogCategoryByID();
                    filldata(SqlReader);
                }
                else
                {
                    // The next order is the current maximum plus one, e.g. 7 gives "8"; a result
                    // of zero or less starts at "1".
                    int maxDisplayOrder = ObjBlogCategory.SelectMaxDisplayOrder();
                    if (maxDisplayOrder > 0)
                        txtDisplayOrder.Text = (maxDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }

            // A false result from the pagecheck script cancels the postback, so the server
            // handlers run only after it passes.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        private void filldata(SqlDataReader SqlReader)
        {
            // If several rows come back the last one wins; with none, every field stays empty,
            // including the display order.
            while (SqlReader.Read())
            {
                txtBlogCategory.Text = SqlReader["BlogCategoryName"].ToString();
                txtTitleURL.Text = SqlReader["BlogCategoryNameURL"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // Only the value 1 ticks the box; any other number leaves it unticked.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            SqlReader.Close();
        }

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Only in add mode, so editing a name never rewrites an existing URL. Example: "Tea &
            // Cake!" becomes "tea-and-cake".
            if (btnSave.Text == "Save")
            {
                string URL = Regex.Replace(txtBlogCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                URL = URL.ToLower();
                URL = URL.Replace(" ", "-");
                txtTitleURL.Text = URL;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button text set in Page_Load is the only record of the mode; any other text does
            // nothing.
            if (btnSave.Text == "Save")
                SaveBlogCategory();
            else if (btnSave.Text == "Update")
                UpdateBlogCategory();
        }

        /// <summary>
        /// Inserts a new category from the form. DisplayOrder must parse as a 16-bit integer,
        /// otherwise the error is published and shown.
        /// </summary>
        private void SaveBlogCategory()
        {
            try
            {
                ObjBlogCategory.BlogCategoryName = txtBlogCategory.Text;
                int result;
                ObjBlogCategory.BlogCategoryNameURL = txtTitleURL.Text;
                ObjBlogCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjBlogCategory.ActiveStatus = 1;
                else
                    ObjBlogCategory.ActiveStatus = 0;
                ObjBlogCategory.MetaTitle = txtMetaTitle.Text;
                ObjBlogCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjBlogCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBlogCategory.MetaSchema = txtMetaSchema.Text;
                ObjBlogCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only -1 counts as a duplicate; every other return value is taken as success.
                result = ObjBlogCategory.SaveNewBlogCategory();
                if (result != -1)
                {
                    Session["msg"] = "Blog Category Added Successfully";
                    // Passing false stops Redirect from aborting the thread, which the catch below
                    // would otherwise publish as an error.
                    Response.Redirect("/LordeRex/blog-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveBlogCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateBlogCategory()
        {
            try
            {
                // Postbacks keep the same URL, so the ID is read from the query string again;
                // non-numeric text throws and lands in the catch.
                ObjBlogCategory.BlogCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjBlogCategory.BlogCategoryName = txtBlogCategory.Text;
                int result;

                ObjBlogCategory.BlogCategoryNameURL = txtTitleURL.Text;
                // The value must fit in 16 bits, e.g. "40000" throws an OverflowException that the
                // catch shows in the error label.
                ObjBlogCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjBlogCategory.ActiveStatus = 1;
                else
                    ObjBlogCategory.ActiveStatus = 0;
                ObjBlogCategory.MetaTitle = txtMetaTitle.Text;
                ObjBlogCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjBlogCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBlogCategory.MetaSchema = txtMetaSchema.Text;
                ObjBlogCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only updates set UpdatedOn; inserts send just UpdatedBy.
                ObjBlogCategory.UpdatedOn = DateTime.UtcNow;
                // Same rule as SaveBlogCategory: -1 means a duplicate, any other value is success.
                result = ObjBlogCategory.UpdateBlogCategoryByID();
                if (result != -1)
                {
                    Session["msg"] = "Blog Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/blog-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateBlogCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/blog-category");
        }
    }
}
