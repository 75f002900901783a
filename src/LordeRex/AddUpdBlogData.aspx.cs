/*
 * Admin form for adding or editing one blog post with a category, text, SEO fields and two
 * optional images. Page_Load binds the category list first. When an ID is in the query string, it
 * switches the save button to "Update" and loads the post through filldata, which also shows the
 * stored images. btnSave_Click reads the button text and calls SaveBlogData or UpdateBlogData.
 * Both name image files from the title and category ID through getContentType, write the record,
 * and upload files only after the database returns 1; on update, a replaced image is removed from
 * disk through DelImg.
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
using System.IO;
using System.Text.RegularExpressions;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdBlogData : System.Web.UI.Page
    {
        private ManageException ObjEx = new ManageException();
        private CommanFunction ObjComm = new CommanFunction();
        private BlogCategory ObjBlogCategory = new BlogCategory();
        /// <summary>
        /// Shared entity object whose properties carry this request's values into its data methods.
        /// </summary>
        private BlogData ObjBlogData = new BlogData();
        private SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The single-argument Redirect ends the request, so without an admin in session
            // nothing below runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // The list must be bound before filldata sets SelectedValue, or the stored
                // category has no item to select.
                BindDdBlogCategory();
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjBlogData.BlogID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjBlogData.SelectBlogDataByBlogID();
                    filldata(SqlReader);

                    // Edit and add modes attach different client checks, pagecheck1 and pagecheck;
                    // a false result from either cancels the postback.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // These scripts check each image file in the browser as soon as it is chosen.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");
        }

        private void BindDdBlogCategory()
        {
            ObjBlogCategory.SelectAllBlogCategoryForDD(DdBlogCategory, "BlogCategoryName", "BlogCategoryID");
            // Added after binding so it stays first; its value "0" is what the save methods
            // convert when no category is picked.
            DdBlogCategory.Items.Insert(0, new ListItem("Select Blog Category", "0"));
        }

        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdBlogCategory.SelectedValue = SqlReader["BlogCategoryID"].ToString();
                txtBlogTitle.Text = SqlReader["BlogTitle"].ToString();
                txtTitleURL.Text = SqlReader["BlogTitleURL"].ToString();
                // An empty file name keeps the preview hidden and its ImageUrl blank;
                // UpdateBlogData later reads ImageUrl back to decide which file name to keep.
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    Image1.ImageUrl = "../GalveNex/BlogImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/BlogImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }
                
                txtBlogSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text=SqlReader["MetaSchema"].ToString();
                // ActiveStatus is compared as text, so only the exact string "1" ticks the box.
                if (SqlReader["ActiveStatus"].ToString() == "1") chkStatus.Checked = true; else chkStatus.Checked = false;
            }
            SqlReader.Close();
            SqlReader.Dispose();
        }

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
            {
                string URL = Regex.Replace(txtBlogTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                URL = URL.ToLower();
                URL = URL.Replace(" ", "-");
                txtTitleURL.Text = URL;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The two checks are separate ifs, but SaveBlogData never changes the button text, so
            // only one method runs per click.
            if (btnSave.Text == "Save")
                SaveBlogData();
            if (btnSave.Text == "Update")
                UpdateBlogData();
        }

        private void SaveBlogData()
        {
            string SmallImgName = "";
            string LargeImgName = "";
            try
            {
                ObjBlogData.BlogCategoryID = Convert.ToInt32(DdBlogCategory.SelectedValue);
                ObjBlogData.BlogTitle = txtBlogTitle.Text;
                int result;
                // This slug names the image files only; the stored BlogTitleURL comes from the URL
                // box. The category ID is appended before cleaning, e.g. "Tea & Cake" in category
                // 4 gives "tea-and-cake4".
                string BlogtitleURL = Regex.Replace(txtBlogTitle.Text.Replace("&", "and") + DdBlogCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                BlogtitleURL = BlogtitleURL.ToLower();
                BlogtitleURL = BlogtitleURL.Replace(" ", "-");
                ObjBlogData.BlogTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    // The thumbnail is the slug plus its normalised extension, e.g.
                    // "tea-and-cake4.jpg".
                    SmallImgName = BlogtitleURL;
                    SmallImgName = SmallImgName + getContentType(ThumbImg1.Value);
                    ObjBlogData.SmallImg = SmallImgName;
                }
                else
                    ObjBlogData.SmallImg = "";

                if (LargeImg1.Value != "")
                {
                    // The large image adds "-l" before the extension, e.g. "tea-and-cake4-l.jpg",
                    // so it never collides with the thumbnail.
                    LargeImgName = BlogtitleURL + "-l";
                    LargeImgName = LargeImgName + getContentType(LargeImg1.Value);
                    ObjBlogData.LargeImg = LargeImgName;
                }
                else
                    ObjBlogData.LargeImg = "";

                ObjBlogData.SmallDescription = txtBlogSmallDesc.Text;
                ObjBlogData.Descriptions = textarea1.Value;
                ObjBlogData.MetaTitle = txtMetaTitle.Text;
                ObjBlogData.MetaKeywords = txtMetaKeywords.Text;
                ObjBlogData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBlogData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjBlogData.ActiveStatus = 1;
                else
                    ObjBlogData.ActiveStatus = 0;
                ObjBlogData.UpdatedBy = Convert.ToString(Session["Admin"]);

                result = ObjBlogData.SaveNewBlogData();
                // Files are uploaded only when the insert returns 1, so a rejected record leaves
                // nothing on disk; -1 means a failure, and any other value is read as a title
                // clash within the category.
                if (result == 1)
                {
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BlogImage", SmallImgName, Server);
                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/BlogImage", LargeImgName, Server);

                    Session["msg"] = "Record Added Successfully";
                    // Passing false stops Redirect from throwing a thread abort into the catch
                    // below.
                    Response.Redirect("/LordeRex/blog-data", false);
                }
                else if (result != -1)
                    lblError.Text = "Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveBlogData()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateBlogData()
        {
            string SmallImgName;
            string LargeImgName;
            try
            {
                // Postbacks keep the query string, so the ID is read again; a missing ID makes
                // ToString throw, which the catch reports.
                ObjBlogData.BlogID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjBlogData.BlogCategoryID = Convert.ToInt32(DdBlogCategory.SelectedValue);
                ObjBlogData.BlogTitle = txtBlogTitle.Text;
                int result;
                string BlogtitleURL = Regex.Replace(txtBlogTitle.Text.Replace("&", "and") + DdBlogCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                BlogtitleURL = BlogtitleURL.ToLower();
                BlogtitleURL = BlogtitleURL.Replace(" ", "-");
                ObjBlogData.BlogTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    SmallImgName = BlogtitleURL;
                    SmallImgName = SmallImgName + getContentType(ThumbImg1.Value);
                    ObjBlogData.SmallImg = SmallImgName;
                }
                else
                {
                    // With no new file, the stored name is recovered from the preview URL set in
                    // filldata, e.g. "../GalveNex/BlogImage/tea-and-cake4.png" gives
                    // "tea-and-cake4.png"; a blank URL gives an empty name.
                    SmallImgName = Path.GetFileName(Image1.ImageUrl);
                    ObjBlogData.SmallImg = SmallImgName;
                }
                if (LargeImg1.Value != "")
                {
                    LargeImgName = BlogtitleURL + "-l";
                    LargeImgName = LargeImgName + getContentType(LargeImg1.Value);
                    ObjBlogData.LargeImg = LargeImgName;
                }
                else
                {
                    LargeImgName = Path.GetFileName(Image2.ImageUrl);
                    ObjBlogData.LargeImg = LargeImgName;
                }
                ObjBlogData.SmallDescription = txtBlogSmallDesc.Text;
                ObjBlogData.Descriptions = textarea1.Value;
                ObjBlogData.MetaTitle = txtMetaTitle.Text;
                ObjBlogData.MetaKeywords = txtMetaKeywords.Text;
                ObjBlogData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBlogData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjBlogData.ActiveStatus = 1;
                else
                    ObjBlogData.ActiveStatus = 0;
                ObjBlogData.UpdatedBy = Convert.ToString(Session["Admin"]);

                result = ObjBlogData.UpdateBlogDataByBlogID();
                // Same result rule as SaveBlogData: 1 is success, -1 a failure, and any other
                // value a title clash.
                if (result == 1)
                {
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BlogImage", SmallImgName, Server);
                        // The old file is deleted only when its name differs from the new one,
                        // e.g. a .png replaced by a .jpg or a changed title or category; with
                        // equal names, deleting would remove the path just passed to fileUpLoad.
                        if (Path.GetFileName(Image1.ImageUrl) != SmallImgName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/BlogImage", LargeImgName, Server);
                        if (Path.GetFileName(Image2.ImageUrl) != LargeImgName)
                            DelImg(Image2.ImageUrl);
                    }
                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/blog-data", false);
                }
                else if (result != -1)
                    lblError.Text = "Blog Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                ObjBlogData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateBlogData()", ex);
                lblError.Text = ex.Message;
            }
        }

        #region getContentType : This method checks the type of file extension.
        /// <summary>
        /// Matching ignores letter case, and ".jpeg" is saved as ".jpg", e.g. "Photo.JPEG" gives
        /// ".jpg". Any extension other than jpg, jpeg, gif or png gives an empty string, so the
        /// saved name then has no extension.
        /// </summary>
        private string getContentType(string strPath)
        {
            string Extn = Path.GetExtension(strPath);
            string ExtnApnd = "";
            if (Extn.ToLower().Equals(".jpg"))
                ExtnApnd = ".jpg";
            else if (Extn.ToLower().Equals(".jpeg"))
                ExtnApnd = ".jpg";
            else if (Extn.ToLower().Equals(".gif"))
                ExtnApnd = ".gif";
            else if (Extn.ToLower().Equals(".png"))
                ExtnApnd = ".png";
            return ExtnApnd;
        }
        #endregion

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/blog-data");
        }

        #region DelImg
        /// <summary>
        /// Deletes the file at the site-relative URL, mapped to disk, when it exists there. Any
        /// failure is shown in the error label instead of being thrown.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                // Inside this method Path is the string parameter, not System.IO.Path;
                // Server.MapPath turns the site-relative URL into a disk path.
                if (File.Exists(Server.MapPath(Path)))
                    File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion
    }
}
