/*
 * Add and edit page for gallery entries, available only when an admin is in session. On the first
 * request it binds the category list, then loads an existing entry when an ID is in the query
 * string, or proposes the next display order for a new one. On postback, SaveGallery or
 * UpdateGallery builds a URL slug from the name and derives the stored image file name from that
 * slug and the category. Each writes the record first and uploads the chosen file only after the
 * write succeeds. An update that stores the image under a new name deletes the previous file.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace CyleVio.LordeRex
{
    public partial class AddUpdGallery : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Component.GalleryData ObjGallery = new Component.GalleryData();
        /// <summary>
        /// Used only to fill the category dropdown.
        /// </summary>
        Component.GalleryCategory ObjGalleryCategory = new Component.GalleryCategory();

        private SqlDataReader SqlReader;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null) { Response.Redirect("/LordeRex/login"); }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                BindDdGalleryCategory();
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjGallery.GalleryID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjGallery.SelectGalleryByID();
                    filldata(SqlReader);
                    // Edit and add modes attach different client-side checks; a false return from
                    // the script cancels the postback.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // A new entry goes to the end of the list, for example a highest order of 7
                    // gives 8. A result of 0 or below starts at 1.
                    int maxOrder = ObjGallery.SelectMaxDisplayOrder();
                    if (maxOrder > 0)
                        txtDisplayOrder.Text = (maxOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }

        private void BindDdGalleryCategory()
        {
            ObjGalleryCategory.SelectAllGalleryCategoryForDD(DdGalleryCategory, "GalleryCategoryName", "GalleryCategoryID");
            // Inserted after binding so the placeholder with value "0" stays first and is not
            // replaced by the data binding.
            DdGalleryCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdGalleryCategory.SelectedValue = SqlReader["GalleryCategoryID"].ToString();
                txtGallery.Text = SqlReader["GalleryName"].ToString();
                if (SqlReader["GalleryImage"].ToString() != "")
                {
                    // The thumbnail URL also stores the current file name; UpdateGallery reads it
                    // back from view state to keep or replace the image.
                    CategoryImageThumb.ImageUrl = "../GalveNex/GalleryImage/" + SqlReader["GalleryImage"].ToString();
                    CategoryImageThumb.Visible = true;
                }
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
                // The column is compared as text, so only "1" checks the box.
                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1")
                    chkDisplayForUserOrPublic.Checked = true;
                else
                    chkDisplayForUserOrPublic.Checked = false;
            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveGallery();
            else if (btnSave.Text == "Update")
                UpdateGallery();
        }

        private void SaveGallery()
        {
            string strImage = "";
            try
            {
                ObjGallery.GalleryCategoryID = Convert.ToInt32(DdGalleryCategory.SelectedValue);
                ObjGallery.GalleryName = txtGallery.Text;
                string strGalleryNameURL;
                // Slug example: "Arts & Crafts!!" becomes "Arts and Crafts!!", then "Arts and
                // Crafts " once each run of other characters turns into one space, then after
                // trim, lower-casing and hyphens "arts-and-crafts". Underscores are kept.
                strGalleryNameURL = System.Text.RegularExpressions.Regex.Replace(txtGallery.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strGalleryNameURL = strGalleryNameURL.ToLower();
                strGalleryNameURL = strGalleryNameURL.Replace(" ", "-");
                ObjGallery.GalleryNameURL = strGalleryNameURL;
                if (txtCategoryImage.Value != "")
                {
                    // With slug "arts-and-crafts", category 3 and a file "pic.JPEG", the name is
                    // the slug, "-c3", the fixed suffix, then ".jpg".
                    strImage = strGalleryNameURL + "-c" + DdGalleryCategory.SelectedValue + "-Delta-Forum";
                    strImage += getContentType(txtCategoryImage.Value);
                    ObjGallery.GalleryImage = strImage;
                }
                else
                    ObjGallery.GalleryImage = "";
                ObjGallery.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjGallery.ActiveStatus = 1;
                else
                    ObjGallery.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjGallery.DisplayForUserOrPublic = 1;
                else
                    ObjGallery.DisplayForUserOrPublic = 0;
                ObjGallery.UpdatedBy = Convert.ToString(Session["Admin"]);
                int iResult;
                iResult = ObjGallery.SaveNewGallery();

                // Only -1 is treated as a duplicate. The file is uploaded after the record is
                // written, so a rejected record leaves no file behind.
                if (iResult != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/GalleryImage", strImage, Server);
                    }
                    Session["msg"] = "Gallery Added Successfully";
                    // false avoids the thread abort that would otherwise land in the catch block.
                    Response.Redirect("/LordeRex/gallery", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveGallery()", ex);
                lblError.Text = ex.Message;
            }
        }
        private void UpdateGallery()
        {
            string strImage = "";
            try
            {
                ObjGallery.GalleryID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjGallery.GalleryCategoryID = Convert.ToInt32(DdGalleryCategory.SelectedValue);
                ObjGallery.GalleryName = txtGallery.Text;
                string strGalleryNameURL;
                strGalleryNameURL = System.Text.RegularExpressions.Regex.Replace(txtGallery.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strGalleryNameURL = strGalleryNameURL.ToLower();
                strGalleryNameURL = strGalleryNameURL.Replace(" ", "-");
                ObjGallery.GalleryNameURL = strGalleryNameURL;
                if (txtCategoryImage.Value != "")
                {
                    strImage = strGalleryNameURL + "-c" + DdGalleryCategory.SelectedValue + "-Delta-Forum";
                    strImage += getContentType(txtCategoryImage.Value);
                    ObjGallery.GalleryImage = strImage;
                }
                else
                {
                    // With no new file, the name already shown in the thumbnail is kept. If no
                    // thumbnail was loaded, its URL is empty and the stored name becomes "".
                    strImage = System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl);
                    ObjGallery.GalleryImage = strImage;
                }
                ObjGallery.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjGallery.ActiveStatus = 1;
                else
                    ObjGallery.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjGallery.DisplayForUserOrPublic = 1;
                else
                    ObjGallery.DisplayForUserOrPublic = 0;

                int iResult;
                iResult = ObjGallery.UpdateGalleryByID();

                if (iResult != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/GalleryImage", strImage, Server);
                        // The old file is deleted only when its name differs. With the same name,
                        // the old path is the new file's path, and deleting it would remove the
                        // fresh upload.
                        if (System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl) != strImage)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }
                    Session["msg"] = "Gallery Name Updated Successfully";
                    Response.Redirect("/LordeRex/gallery", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateGallery()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/gallery");
        }
        /// <summary>
        /// Maps the relative thumbnail URL to a server path. Errors only set the label, so the
        /// update still redirects.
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
        /// <summary>
        /// Maps the extension case-insensitively, with ".jpeg" stored as ".jpg". Any other
        /// extension, or none, returns "", leaving the image name without an extension.
        /// </summary>
        private string getContentType(string strPath)
        {
            string strExt = System.IO.Path.GetExtension(strPath);
            string strFileType = "";
            if (strExt.ToLower().Equals(".jpg"))
                strFileType = ".jpg";
            if (strExt.ToLower().Equals(".jpeg"))
                strFileType = ".jpg";
            if (strExt.ToLower().Equals(".gif"))
                strFileType = ".gif";
            if (strExt.ToLower().Equals(".png"))
                strFileType = ".png";
            return strFileType;
        }
    }
}
