/*
 * Runs an admin form that creates or edits one CMS page record: title, URL slug, two banner images
 * and their texts, descriptions, meta fields, two flags and display order. Page_Load turns away
 * requests without an admin session. On first load it either reads the record named by the ID
 * query value into the controls or proposes the next display order. The button text it sets
 * ("Save" or "Update") is what btnSave_Click later uses to choose SaveCMSData or UpdateCMSData.
 * Both copy the controls into the shared ObjCMSData object and call its data method; only after a
 * success do they write uploaded images under names built from the title slug, then redirect to
 * the page list with a one-time message in Session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdCMS : System.Web.UI.Page
    {
        /// <summary>
        /// Data object shared by Page_Load, SaveCMSData and UpdateCMSData; each fills its
        /// properties from the controls before calling one of its select, save or update methods.
        /// </summary>
        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm = new CommanFunction();
        Component.CMSData ObjCMSData = new Component.CMSData();

        /// <summary>
        /// Holds the reader returned for the record being edited; filldata closes and disposes it.
        /// </summary>
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A redirect without a false argument ends the response, so nothing below runs for a
            // request with no admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Session msg carries a message across the redirect made after a save or update;
            // clearing it right after reading shows it only once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // An ID query value means edit mode; without it the form starts empty for a new
                // record.
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjCMSData.CMSID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                    // For ID 6 the banner panel is hidden, and for IDs 6 and 9 the description
                    // panel is hidden as well; every other ID shows both.
                    if (Convert.ToInt32(Request.QueryString["ID"]) == 6) PnlBanner.Visible = false;
                    else PnlBanner.Visible = true;
                    if (Convert.ToInt32(Request.QueryString["ID"]) == 6 || Convert.ToInt32(Request.QueryString["ID"]) == 9) pnlDescription.Visible = false;
                    else pnlDescription.Visible = true;

                    filldata(SqlReader);
                    // The script's return value decides whether the click posts back, and false
                    // cancels it; edit mode runs pagecheck1 and a new record runs pagecheck.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // A new record is proposed at the end of the order: a maximum of 7 gives 8,
                    // and a maximum of 0 or less gives 1.
                    int maxDisplayOrder = ObjCMSData.SelectMaxDisplayOrder();
                    if (maxDisplayOrder > 0) txtDisplayOrder.Text = ((maxDisplayOrder) + 1).ToString();
                    else txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // These are set on every request, postbacks included, so the file inputs always carry
            // the client-side checks.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");

        }

        /// <summary>
        /// Copies the record's columns into the controls. Each row read overwrites the controls, so
        /// with several rows the last one wins and with none the controls keep their defaults; the
        /// reader is closed and disposed after the loop.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtCMSTitle.Text = SqlReader["CMSTitle"].ToString();
                txtTitleURL.Text = SqlReader["CMSTitleURL"].ToString();

                // Only the file name is stored; the display URL adds the banner image folder, and
                // UpdateCMSData strips it off again with Path.GetFileName to keep an unchanged
                // image.
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    Image1.ImageUrl = "../GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }

                txtCMSSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();

                txtBanner1Heading.Text = SqlReader["Banner1Heading"].ToString();
                txtBanner1Punchline.Text = SqlReader["Banner1Punchline"].ToString();
                txtBanner2Heading.Text = SqlReader["Banner2Heading"].ToString();
                txtBanner2Punchline.Text = SqlReader["Banner2Punchline"].ToString();

                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // The flags are compared as text, so only a value that prints as 1 checks the box.
                if (SqlReader["ActiveStatus"].ToString() == "1") chkStatus.Checked = true;
                else chkStatus.Checked = false;
                if (SqlReader["DisplyaOnHome"].ToString() == "1") chkDisplyaOnHome.Checked = true;
                else chkDisplyaOnHome.Checked = false;
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
            }
            SqlReader.Close();
            SqlReader.Dispose();
        }

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Only a new record gets its URL filled from the title; while editing, the stored URL
            // stays until it is typed over. For example "Terms & Conditions!" becomes
            // "terms-and-conditions".
            if (btnSave.Text == "Save")
            {
                string strTitle = Regex.Replace(txtCMSTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                txtTitleURL.Text = strTitle;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The mode comes from the button text set in Page_Load and kept across postbacks, so a
            // new-record form never runs the update path.
            if (btnSave.Text == "Save") SaveCMSData();
            if (btnSave.Text == "Update") UpdateCMSData();

        }
        private void SaveCMSData()
        {
            string SmallImgName = "";
            string LargeImgName = "";
            try
            {
                ObjCMSData.CMSTitle = txtCMSTitle.Text;
                int ret;

                // This slug only names the uploaded image files; the stored URL is whatever the
                // user left in txtTitleURL.
                string strTitle = Regex.Replace(txtCMSTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjCMSData.CMSTitleURL = txtTitleURL.Text;

                // The thumbnail is named slug plus normalized extension and the large image slug
                // plus "-l", so "About Us" with a .JPEG and a .png upload is stored as
                // "about-us.jpg" and "about-us-l.png".
                if (ThumbImg1.Value != "")
                {
                    SmallImgName = strTitle;
                    SmallImgName += getContentType(ThumbImg1.Value);
                    ObjCMSData.SmallImg = SmallImgName;
                }
                else ObjCMSData.SmallImg = "";

                if (LargeImg1.Value != "")
                {
                    LargeImgName = strTitle + "-l";
                    LargeImgName += getContentType(LargeImg1.Value);
                    ObjCMSData.LargeImg = LargeImgName;
                }
                else ObjCMSData.LargeImg = "";

                ObjCMSData.Banner1Heading = txtBanner1Heading.Text;
                ObjCMSData.Banner1Punchline = txtBanner1Punchline.Text;
                ObjCMSData.Banner2Heading = txtBanner2Heading.Text;
                ObjCMSData.Banner2Punchline = txtBanner2Punchline.Text;


                ObjCMSData.SmallDescription = txtCMSSmallDesc.Text;
                ObjCMSData.Descriptions = textarea1.Value;

                ObjCMSData.MetaTitle = txtMetaTitle.Text;
                ObjCMSData.MetaKeywords = txtMetaKeywords.Text;
                ObjCMSData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjCMSData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked) ObjCMSData.ActiveStatus = 1;
                else ObjCMSData.ActiveStatus = 0;
                if (chkDisplyaOnHome.Checked) ObjCMSData.DisplyaOnHome = 1;
                else ObjCMSData.DisplyaOnHome = 0;
                // Convert.ToInt32 throws on empty or non-numeric text; the catch below publishes
                // the error and shows its message.
                ObjCMSData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);

                ObjCMSData.UpdatedBy = Convert.ToString(Session["Admin"]);

                // A result greater than zero means saved, -1 means a failure, and any other value
                // is reported as a duplicate title.
                ret = ObjCMSData.SaveNewCMSData();
                if (ret > 0)
                {
                    // Files are written only after the record is saved, under the names already
                    // stored with it.
                    if (ThumbImg1.Value != "") ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/PageBannerImage", SmallImgName, Server);
                    if (LargeImg1.Value != "") ObjComm.fileUpLoad(LargeImg1, "../GalveNex/PageBannerImage", LargeImgName, Server);
                    Session["msg"] = "Record Added Successfully";
                    // The false argument lets the request finish instead of ending it at once, so
                    // no abort exception is raised inside this try block.
                    Response.Redirect("/LordeRex/page", false);

                }
                else if (ret != -1) lblError.Text = "Title Already Exists in the same Page";
                else lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveCMSData()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Edit counterpart of SaveCMSData. It takes the ID from the query string again, and for
        /// each image with no new upload it keeps the current file name taken from the displayed
        /// image URL, which is empty when the record had none.
        /// </summary>
        private void UpdateCMSData()
        {
            int ret;
            string SmallImgName = "";
            string LargeImgName = "";
            try
            {
                ObjCMSData.CMSID = Convert.ToInt32(Request.QueryString["ID"].ToString());

                ObjCMSData.CMSTitle = txtCMSTitle.Text;
                string strTitle = Regex.Replace(txtCMSTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjCMSData.CMSTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    SmallImgName = strTitle;
                    SmallImgName += getContentType(ThumbImg1.Value);
                    ObjCMSData.SmallImg = SmallImgName;
                }
                else
                {
                    SmallImgName = Path.GetFileName(Image1.ImageUrl);
                    ObjCMSData.SmallImg = SmallImgName;
                }

                if (LargeImg1.Value != "")
                {
                    LargeImgName = strTitle + "-l";
                    LargeImgName += getContentType(LargeImg1.Value);
                    ObjCMSData.LargeImg = LargeImgName;
                   
                }
                else
                {
                    LargeImgName = Path.GetFileName(Image2.ImageUrl);
                    ObjCMSData.LargeImg = LargeImgName;
                }

                ObjCMSData.Banner1Heading = txtBanner1Heading.Text;
                ObjCMSData.Banner1Punchline = txtBanner1Punchline.Text;
                ObjCMSData.Banner2Heading = txtBanner2Heading.Text;
                ObjCMSData.Banner2Punchline = txtBanner2Punchline.Text;

                ObjCMSData.SmallDescription = txtCMSSmallDesc.Text;
                ObjCMSData.Descriptions = textarea1.Value;

                ObjCMSData.MetaTitle = txtMetaTitle.Text;
                ObjCMSData.MetaKeywords = txtMetaKeywords.Text;
                ObjCMSData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjCMSData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked) ObjCMSData.ActiveStatus = 1;
                else ObjCMSData.ActiveStatus = 0;
                if (chkDisplyaOnHome.Checked) ObjCMSData.DisplyaOnHome = 1;
                else ObjCMSData.DisplyaOnHome = 0;
                ObjCMSData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);


                ObjCMSData.UpdatedBy = Convert.ToString(Session["Admin"]);


                ret = ObjCMSData.UpdateCMSDataByCMSID();
                // Unlike the save path, only exactly 1 counts as success here; -1 is a failure and
                // anything else is reported as a duplicate title.
                if (ret == 1)
                {
                    if (ThumbImg1.Value != "") 
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/PageBannerImage", SmallImgName, Server);
                          // The old thumbnail is deleted after the new upload, and only when its
                          // name differs, so a file just written under the same name is kept.
                          if (Path.GetFileName(Image1.ImageUrl) != SmallImgName)
                              DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "") 
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/PageBannerImage", LargeImgName, Server);
                        // Same rule as the thumbnail: the old large image is deleted only when the
                        // new name differs. For example, a .png replacing "about-us-l.jpg" saves
                        // "about-us-l.png" and then removes the old file.
                        if (Path.GetFileName(Image2.ImageUrl) != LargeImgName)
                            DelImg(Image2.ImageUrl);
                    }
                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/page", false);
                }
                else if (ret != -1)
                    lblError.Text = "Page Title Already Exists in the same Page";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                ObjCMSData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateCMSData()", ex);
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Maps the upload's extension to .jpg, .gif or .png, ignoring case and folding .jpeg into
        /// .jpg. Any other extension, or none, gives an empty string, so the file is saved with no
        /// extension.
        /// </summary>
        private string getContentType(string strPath)
        {
            string fileExt = Path.GetExtension(strPath);
            string normalizedExt = "";
            if (fileExt.ToLower().Equals(".jpg")) normalizedExt = ".jpg";
            else if (fileExt.ToLower().Equals(".jpeg")) normalizedExt = ".jpg";
            else if (fileExt.ToLower().Equals(".gif")) normalizedExt = ".gif";
            else if (fileExt.ToLower().Equals(".png")) normalizedExt = ".png";
            return normalizedExt;
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/page");
        }

        /// <summary>
        /// Inside this method Path is the string parameter, not System.IO.Path. It holds the
        /// relative image URL, which is mapped to a server path and deleted only when that file
        /// exists; a failure is shown in lblError and not rethrown.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                if (File.Exists(Server.MapPath(Path)))
                    File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
    }
}
