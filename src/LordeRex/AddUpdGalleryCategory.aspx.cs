/*
 * Lets a logged-in admin add a gallery category, or edit the one named by the ID query value, with
 * a name, an optional image, a display order and an active flag. On first load Page_Load either
 * fills the form through filldata and sets the button text to Update, or proposes the next display
 * order. btnSave_Click then reads that button text to call SaveGalleryCategory or
 * UpdateGalleryCategory. Both build a URL slug from the name, derive the image file name from that
 * slug and the upload's extension via getContentType, and write the record through the shared
 * component object. Only after the database accepts the record do they store the uploaded file,
 * leave a message in Session["msg"] and redirect to /LordeRex/gallery-category; a duplicate or an
 * exception is shown in lblError instead.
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

using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public partial class AddUpdGalleryCategory : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the reader for the edited record during the first load only; filldata closes it.
        /// </summary>
        SqlDataReader SqlReader;
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        /// <summary>
        /// ASP.NET builds a new page instance, and so a new component object, for each request.
        /// Values set on it during the first load are gone on postback, so the save and update
        /// paths set every field again.
        /// </summary>
        Component.GalleryCategory ObjGalleryCategory = new Component.GalleryCategory();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin session the user is sent to the login page; Response.Redirect with
            // one argument ends the request, so nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // The message left in Session by a save or update is shown once and then cleared, so a
            // refresh does not repeat it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws for non-numeric text, and a
                    // missing ID is handled by the else branch instead.
                    ObjGalleryCategory.GalleryCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjGalleryCategory.SelectGalleryCategoryByID();
                    filldata(SqlReader);
                    // Returning the client check's result lets it cancel the postback when it
                    // returns false; edit mode uses pagecheck1, add mode pagecheck.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // Proposes the next slot for a new category: a highest order of 7 gives 8, and
                    // a result of 0 or less gives 1.
                    int maxOrder = ObjGalleryCategory.SelectMaxDisplayOrder();
                    if (maxOrder > 0)
                        txtDisplayOrder.Text = (maxOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }

        private void filldata(SqlDataReader SqlReader)
        {
            // Every returned row is copied into the form, so with several rows the last one wins;
            // with none the form stays empty while the button still reads Update.
            while (SqlReader.Read())
            {
                txtGalleryCategory.Text = SqlReader["GalleryCategoryName"].ToString();

                // The thumbnail is shown only when an image name is stored. Because Image.ImageUrl
                // is kept in view state, its URL also carries the current file name into
                // UpdateGalleryCategory on postback.
                if (SqlReader["GalleryCategoryImages"].ToString() != "")
                {
                    CategoryImageThumb.ImageUrl = "../GalveNex/GalleryCategoryImage/" + SqlReader["GalleryCategoryImages"].ToString(); CategoryImageThumb.Visible = true;
                }

                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();

                // Only an ActiveStatus of 1 checks the box; any other number leaves it clear.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }

            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Button.Text survives postbacks in view state, so the text set in Page_Load picks the
            // branch; any other text does nothing.
            if (btnSave.Text == "Save")
                SaveGalleryCategory();

            else if (btnSave.Text == "Update")
                UpdateGalleryCategory();
        }


        private void SaveGalleryCategory()
        {
            string fileName = "";
            try
            {
                ObjGalleryCategory.GalleryCategoryName = txtGalleryCategory.Text;
                int Res;

                ////CREATE SEF URL
                string strEX = System.Text.RegularExpressions.Regex.Replace(txtGalleryCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                // Slug example: "Weddings & Events!" becomes "weddings-and-events", because "&" is
                // turned into "and" before the regex turns the other characters into spaces.
                strEX = strEX.ToLower(); strEX = strEX.Replace(" ", "-");
                ObjGalleryCategory.GalleryCategoryNameURL = strEX;
                //END

                if (txtCategoryImage.Value != "")
                {
                    // The stored name is the slug, a fixed suffix and the mapped extension. For
                    // example, "Weddings & Events" with an upload named "Photo.JPEG" gives
                    // "weddings-and-events-JalreTra.jpg", while an unlisted extension leaves the
                    // name without one.
                    fileName = strEX + "-JalreTra";
                    fileName += getContentType(txtCategoryImage.Value);
                    
                    //Data to be save in DB
                    ObjGalleryCategory.GalleryCategoryImages = fileName;
                }
                else
                    ObjGalleryCategory.GalleryCategoryImages = "";
                
                // Convert.ToInt16 throws on empty text, non-numeric text or values above 32767,
                // and the catch below reports it.
                ObjGalleryCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjGalleryCategory.ActiveStatus = 1;
                else
                    ObjGalleryCategory.ActiveStatus = 0;

                ObjGalleryCategory.UpdatedBy = Convert.ToString(Session["Admin"]);

                // The record is written before the file. A result of -1 is read as a duplicate and
                // any other value as success, so no file is stored for a rejected record.
                Res = ObjGalleryCategory.SaveNewGalleryCategory();

                if (Res != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/GalleryCategoryImage", fileName, this.Server);
                    }
                    Session["msg"] = "Gallery Category Added Successfully";
                    // Passing false lets the request finish instead of aborting the thread, so the
                    // redirect raises no ThreadAbortException into the catch below.
                    Response.Redirect("/LordeRex/gallery-category", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                // The error is logged through ManageException and its message shown in lblError;
                // the text boxes keep their posted values for another try.
                ObjEx.PublishError("Error in procedure SaveGalleryCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateGalleryCategory()
        {
            string fileName = "";
            try
            {
                // The ID is read from the query string again because the object set on first load
                // belonged to an earlier request.
                ObjGalleryCategory.GalleryCategoryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjGalleryCategory.GalleryCategoryName = txtGalleryCategory.Text;
                int Res;

                ////CREATE SEF URL
                string strEX = System.Text.RegularExpressions.Regex.Replace(txtGalleryCategory.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strEX = strEX.ToLower(); strEX = strEX.Replace(" ", "-");
                ObjGalleryCategory.GalleryCategoryNameURL = strEX;
                //END

                if (txtCategoryImage.Value != "")
                {
                    fileName = strEX + "-JalreTra";
                    fileName += getContentType(txtCategoryImage.Value);
                    ObjGalleryCategory.GalleryCategoryImages = fileName;
                }
                else
                {
                    // With no new upload, the current name is kept, taken from the thumbnail URL.
                    // "../GalveNex/GalleryCategoryImage/events-JalreTra.png" gives
                    // "events-JalreTra.png", and an empty URL gives "", so a category without an
                    // image stays without one.
                    fileName = System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl);
                    ObjGalleryCategory.GalleryCategoryImages = fileName;
                }

                ObjGalleryCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjGalleryCategory.ActiveStatus = 1;
                else
                    ObjGalleryCategory.ActiveStatus = 0;

                // As in SaveGalleryCategory, -1 means duplicate and any other result is success.
                Res = ObjGalleryCategory.UpdateGalleryCategoryByID();

                if (Res != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        // Renaming "Events" to "Parties" with a new .jpg upload writes
                        // "parties-JalreTra.jpg", and the old "events-JalreTra.jpg" is then
                        // removed.
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/GalleryCategoryImage", fileName, this.Server);
                        // The old image is deleted after the new file is written, and only when its
                        // name differs, so the file just written is kept.
                        if (System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl) != fileName)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }
                    
                    Session["msg"] = "Gallery Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/gallery-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateGalleryCategory()", ex);
                lblError.Text = ex.Message;
            }
        }
        
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/gallery-category");
        }

        private void DelImg(string Path)
        {
            try
            {
                // Server.MapPath resolves the relative image URL against this page's folder into a
                // disk path. Any failure is caught into lblError, so it never stops the update
                // that called it.
                File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Maps an uploaded path's extension, ignoring case, to the one used in stored names:
        /// "a.JPEG" and "a.jpg" give ".jpg", ".gif" and ".png" keep theirs, and anything else, or
        /// no extension, gives "".
        /// </summary>
        private string getContentType(string strPath)
        {
            string ext = System.IO.Path.GetExtension(strPath);
            string ContentType = "";
            if (ext.ToLower().Equals(".jpg")) ContentType = ".jpg";
            else if (ext.ToLower().Equals(".jpeg")) ContentType = ".jpg";
            else if (ext.ToLower().Equals(".gif")) ContentType = ".gif";
            else if (ext.ToLower().Equals(".png")) ContentType = ".png";

            return ContentType;
        }
    }
}
