/*
 * Admin page that adds or edits one workshop category, including its meta title, keywords,
 * descriptions and schema text. The first load either fills the form from the record named by the
 * ID query value or proposes the next display order. On postback the Save button's text chooses
 * between insert and update through the WorkshopCategory object. Success leaves a message in
 * Session["msg"] and redirects to the list, and a -1 result is shown as a duplicate.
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
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdWorkshopCategory : System.Web.UI.Page
    {
        /// <summary>
        /// Data object whose properties are set from the form before each select, save or update
        /// call.
        /// </summary>
        WorkshopCategory ObjWorkshopCategory = new WorkshopCategory();
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Reader for the edit record; filldata closes it.
        /// </summary>
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without an admin session are redirected. Redirect with its default argument
            // ends the response.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // The message is shown once and cleared, so a refresh does not repeat it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // A present ID selects edit mode. The "Update" text on the button is what
                // btnSave_Click checks later.
                if (Request.QueryString["ID"] != null)
                {
                    //Edit Data
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric ID.
                    ObjWorkshopCategory.WorkshopCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjWorkshopCategory.SelectWorkshopCategoryByID();
                    filldata(SqlReader);
                }
                else
                {
                    // The next order is one past the current maximum: 12 gives "13", and 0 or less
                    // gives "1".
                    int intDisplayOrder = ObjWorkshopCategory.SelectMaxDisplayOrder();
                    if (intDisplayOrder > 0)
                        txtDisplayOrder.Text = (intDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }
            // The client check is attached on every request, postbacks included. A false return
            // from pagecheck cancels the postback.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        /// <summary>
        /// Copies the row for the ID, including the four meta fields as plain text, into the form,
        /// then closes the reader. With no row the fields keep their defaults.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtWorkshopCategory.Text = SqlReader["WorkshopCategoryName"].ToString();

                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // ActiveStatus ticks the box only when it equals 1.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }

            SqlReader.Close();
        }

        /// <summary>
        /// Dispatches on the button text: "Save" inserts, "Update" updates, and any other text does
        /// nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveWorkshopCategory();
            else if (btnSave.Text == "Update")
                UpdateWorkshopCategory();
        }

        private void SaveWorkshopCategory()
        {
            try
            {
                ObjWorkshopCategory.WorkshopCategoryName = txtWorkshopCategory.Text;

                int res;
                // Slug: "Art & Craft Basics" becomes "art-and-craft-basics"; "&" is replaced
                // before the regex strips it.
                string str = Regex.Replace(txtWorkshopCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjWorkshopCategory.WorkshopCategoryNameURL = str;

                // Empty or non-numeric order text throws, and the catch logs it and shows the
                // message.
                ObjWorkshopCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjWorkshopCategory.ActiveStatus = 1;
                else
                    ObjWorkshopCategory.ActiveStatus = 0;

                // The meta fields are passed through exactly as typed.
                ObjWorkshopCategory.MetaTitle = txtMetaTitle.Text;
                ObjWorkshopCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjWorkshopCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjWorkshopCategory.MetaSchema = txtMetaSchema.Text;

                ObjWorkshopCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                res = ObjWorkshopCategory.SaveNewWorkshopCategory();
                // A result of -1 is treated as a duplicate, and the form stays with an error.
                if (res != -1)
                {
                    Session["msg"] = "Workshop Category Added Successfully";
                    // Passing false keeps Redirect from ending the request with a thread abort,
                    // which the catch would otherwise log.
                    Response.Redirect("/LordeRex/workshop-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveWorkshopCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Reads the ID again from the query string. It also stamps UpdatedOn with the current UTC
        /// time along with UpdatedBy.
        /// </summary>
        private void UpdateWorkshopCategory()
        {
            try
            {
                ObjWorkshopCategory.WorkshopCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjWorkshopCategory.WorkshopCategoryName = txtWorkshopCategory.Text;

                int res;
                string str = Regex.Replace(txtWorkshopCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjWorkshopCategory.WorkshopCategoryNameURL = str;

                // Empty or non-numeric order text throws here, and the catch logs it and shows the
                // message.
                ObjWorkshopCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjWorkshopCategory.ActiveStatus = 1;
                else
                    ObjWorkshopCategory.ActiveStatus = 0;

                ObjWorkshopCategory.MetaTitle = txtMetaTitle.Text;
                ObjWorkshopCategory.MetaKeywords = txtMetaKeywords.Text;
                ObjWorkshopCategory.MetaDescriptions = txtMetaDescriptions.Text;
                ObjWorkshopCategory.MetaSchema = txtMetaSchema.Text;

                ObjWorkshopCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                ObjWorkshopCategory.UpdatedOn = System.DateTime.UtcNow;
                res = ObjWorkshopCategory.UpdateWorkshopCategoryByID();
                if (res != -1)
                {
                    Session["msg"] = "Workshop Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/workshop-category", false);
                }
                else
                {
                    // A result of -1 is treated as a duplicate, as in the insert.
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and its message shown on the form.
                ObjEx.PublishError("Error in procedure UpdateWorkshopCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/workshop-category");
        }


    }
}
