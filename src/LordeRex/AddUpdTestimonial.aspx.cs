/*
 * Admin page that adds or edits one testimonial. On first load it either fills the form from the
 * record named by the ID query value or proposes the next display order. On postback the Save
 * button's text decides between insert and update. Both paths build a lowercase hyphenated slug
 * from the name, derive the image file name from that slug, and pass the values through the
 * TestimonialData object. Only after the database call returns something other than -1 do they
 * upload the image and redirect to the list. A message in Session["msg"] carries the success text
 * to the next page, which shows and clears it on load.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public partial class AddUpdTestimonial : System.Web.UI.Page
    {
        /// <summary>
        /// Helper used in this page only for the image upload after a successful save or update.
        /// </summary>
        CommanFunction ObjComm = new CommanFunction();
        /// <summary>
        /// Data object for this request. Its properties are filled from the form, and then one of
        /// its select, save or update methods is called.
        /// </summary>
        TestimonialData ObjTestimonial = new TestimonialData();
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Reader for the edit record; it is handed to filldata, which closes it.
        /// </summary>
        System.Data.SqlClient.SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without an admin session go to the login page. Redirect with its default
            // argument ends the response, so nothing below runs for them.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // The message is shown once and then cleared, so a refresh does not show it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            // Values are loaded only on the first request. On postback the controls keep what the
            // user typed, and the save methods read that.
            if (!IsPostBack)
            {
                // A present ID selects edit mode. The button text set below is what btnSave_Click
                // checks later, and it survives postbacks in view state.
                if (Request.QueryString["ID"] != null)
                {
                    //Edit Data
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric ID; the page has
                    // no handler around this call.
                    ObjTestimonial.TestimonialID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjTestimonial.SelectTestimonialByID();
                    filldata(SqlReader);
                    // Edit mode calls pagecheck1 and add mode calls pagecheck. A false return from
                    // either client function cancels the postback.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // A new record defaults to one past the current highest order: a maximum of 7
                    // gives "8", and 0 or less gives "1".
                    int intDisplayOrder = ObjTestimonial.SelectMaxDisplayOrder();
                    if (intDisplayOrder > 0)
                        txtDisplayOrder.Text = (intDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";

                    //Add Data
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }

        /// <summary>
        /// Copies each row into the form and then closes the reader. With the single row expected
        /// for one ID the form is filled once; with no row the controls keep their defaults.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtTestimonial.Text = SqlReader["TestimonialName"].ToString();

                // The thumbnail is shown only when a file name is stored. UpdateTestimonial later
                // reads the current name back from this URL.
                if (SqlReader["TestimonialImages"].ToString() != "")
                {
                    CategoryImageThumb.ImageUrl = "../GalveNex/TestimonialImage/" + SqlReader["TestimonialImages"].ToString();
                    CategoryImageThumb.Visible = true;
                }
                txtTestimonialPunchline.Text = SqlReader["TestimonialPunchline"].ToString();

                // The view link is written only for an absolute http or https URL, and the value
                // is attribute-encoded before it goes into the href. The text box gets the raw
                // value either way.
                if (SqlReader["TestimonialVideo"].ToString() != "" && IsWebLink(SqlReader["TestimonialVideo"].ToString()))
                {
                    ltrTestimonialVideo.Text = "<a href='" + HttpUtility.HtmlAttributeEncode(SqlReader["TestimonialVideo"].ToString()) + "' target='_blank' style='text-decoration:none;position: absolute; margin-left: 5px;color: #000;'> Click here to view</a>";
                }
                txtTestimonialVideo.Text = SqlReader["TestimonialVideo"].ToString();

                txtTestimonialMessage.Text = SqlReader["TestimonialMessage"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                // A stored flag ticks its box only when it equals 1; any other number leaves the
                // box clear.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;

                if (Convert.ToInt16(SqlReader["DisplayOnHome"]) == 1)
                    chkDisplayOnHome.Checked = true;
                else
                    chkDisplayOnHome.Checked = false;

                if (Convert.ToInt16(SqlReader["DisplayOnConferences"]) == 1)
                    chkDisplayOnConferences.Checked = true;
                else
                    chkDisplayOnConferences.Checked = false;
            }

            SqlReader.Close();
        }

        /// <summary>
        /// Dispatches on the button text set in Page_Load: "Save" inserts, "Update" updates, and
        /// any other text does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveTestimonial();
            else if (btnSave.Text == "Update")
                UpdateTestimonial();
        }

        /// <summary>
        /// Inserts a new testimonial from the form. The image file, if one was chosen, is written
        /// only after the insert returns a value other than -1.
        /// </summary>
        private void SaveTestimonial()
        {
            string CatNM = "";
            try
            {
                ObjTestimonial.TestimonialName = txtTestimonial.Text;

                int res;
                // Slug: "&" becomes "and", runs of other characters become one space, then
                // trimmed, lowercased and spaced with hyphens. "Jane's Story!" becomes
                // "jane-s-story".
                string str = Regex.Replace(txtTestimonial.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjTestimonial.TestimonialNameURL = str;

                // The stored image name is the slug, then "-JalreTra", then the mapped extension.
                // For example, "Jane's Story!" with photo.JPEG gives "jane-s-story-JalreTra.jpg".
                // An extension outside jpg, jpeg, gif and png maps to "", so the name has no
                // extension.
                if (txtCategoryImage.Value != "")
                {
                    CatNM = str + "-JalreTra";
                    CatNM = CatNM + getContentType(txtCategoryImage.Value);
                    ObjTestimonial.TestimonialImages = CatNM;
                }
                else
                    ObjTestimonial.TestimonialImages = "";

                ObjTestimonial.TestimonialPunchline = txtTestimonialPunchline.Text;
                ObjTestimonial.TestimonialVideo = txtTestimonialVideo.Text;
                ObjTestimonial.TestimonialMessage = txtTestimonialMessage.Text;
                // Convert.ToInt16 throws on empty or non-numeric order text; the catch logs it and
                // shows the message.
                ObjTestimonial.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjTestimonial.ActiveStatus = 1;
                else
                    ObjTestimonial.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ObjTestimonial.DisplayOnHome = 1;
                else
                    ObjTestimonial.DisplayOnHome = 0;

                if (chkDisplayOnConferences.Checked)
                    ObjTestimonial.DisplayOnConferences = 1;
                else
                    ObjTestimonial.DisplayOnConferences = 0;

                // The admin session value is recorded as the author of the change.
                ObjTestimonial.UpdatedBy = Convert.ToString(Session["Admin"]);
                res = ObjTestimonial.SaveNewTestimonial();
                // A result of -1 is treated as a duplicate: the form stays, shows an error, and no
                // file is written.
                if (res != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/TestimonialImage", CatNM, Server);
                    }
                    Session["msg"] = "Testimonial Added Successfully";
                    // Passing false lets the request finish. Without it the request would end with
                    // a thread abort, which the catch below would log as an error.
                    Response.Redirect("/LordeRex/testimonial", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including bad display order text, is logged and its message shown
                // on the form.
                ObjEx.PublishError("Error in procedure SaveTestimonial()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateTestimonial()
        {
            string CatNM = "";
            try
            {
                // The ID is read again from the query string on postback; it is not kept from the
                // first load.
                ObjTestimonial.TestimonialID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjTestimonial.TestimonialName = txtTestimonial.Text;

                int res;
                string str = Regex.Replace(txtTestimonial.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjTestimonial.TestimonialNameURL = str;

                if (txtCategoryImage.Value != "")
                {
                    CatNM = str + "-JalreTra";
                    CatNM = CatNM + getContentType(txtCategoryImage.Value);
                    ObjTestimonial.TestimonialImages = CatNM;
                }
                else
                {
                    // With no new file, the current name is kept. It comes from the thumbnail URL
                    // that filldata set and view state carried. If no image was stored, that URL
                    // is empty and the name becomes "".
                    CatNM = Path.GetFileName(CategoryImageThumb.ImageUrl);
                    ObjTestimonial.TestimonialImages = CatNM;
                }

                ObjTestimonial.TestimonialPunchline = txtTestimonialPunchline.Text;
                ObjTestimonial.TestimonialVideo = txtTestimonialVideo.Text;
                ObjTestimonial.TestimonialMessage = txtTestimonialMessage.Text;
                ObjTestimonial.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjTestimonial.ActiveStatus = 1;
                else
                    ObjTestimonial.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ObjTestimonial.DisplayOnHome = 1;
                else
                    ObjTestimonial.DisplayOnHome = 0;

                if (chkDisplayOnConferences.Checked)
                    ObjTestimonial.DisplayOnConferences = 1;
                else
                    ObjTestimonial.DisplayOnConferences = 0;

                // A result of -1 is treated as a duplicate, as in the insert.
                res = ObjTestimonial.UpdateTestimonialByID();
                if (res != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/TestimonialImage", CatNM, Server);
                        // The old image is removed only after the new one is uploaded, and only
                        // when its name differs; DelImg maps the relative thumbnail URL.
                        if (Path.GetFileName(CategoryImageThumb.ImageUrl) != CatNM)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }

                    Session["msg"] = "Testimonial Name Updated Successfully";
                    Response.Redirect("/LordeRex/testimonial", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateTestimonial()", ex);
                lblError.Text = ex.Message;
            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/testimonial");
        }

        /// <summary>
        /// Maps the relative image URL to a disk path and deletes the file. A failure only puts its
        /// message in lblError; the update is not undone and the redirect that follows still runs.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                System.IO.File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        private static bool IsWebLink(string url)
        {
            Uri uri;
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Returns the extension for the stored image name. ".jpg" and ".jpeg", in any letter case,
        /// become ".jpg"; ".gif" and ".png" stay as they are. Anything else, including a name with
        /// no extension, gives "".
        /// </summary>
        private string getContentType(string strPath)
        {
            string fileExt = Path.GetExtension(strPath);
            string fileType = "";

            if (fileExt.ToLower().Equals(".jpg"))
                fileType = ".jpg";
            else if (fileExt.ToLower().Equals(".jpeg"))
                fileType = ".jpg";
            else if (fileExt.ToLower().Equals(".gif"))
                fileType = ".gif";
            else if (fileExt.ToLower().Equals(".png"))
                fileType = ".png";

            return fileType;
        }
    }
}
