/*
 * Runs an admin form that adds a conference record, or edits one when the query string carries an
 * ID. Page_Load checks the admin session, shows and clears the one-shot session message, and on
 * first load fills the category list and, in edit mode, the controls from the stored row. The
 * button text "Save" or "Update" then picks the path in btnSave_Click. Both paths copy the form
 * into the shared ObjConferenceData, build file names from a slug of title plus category ID, and
 * call the data layer. They write uploaded files to the conference folder only when that call
 * returns 1, then store a message in the session and redirect to the conference list.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Component;
using Utility;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.IO;
using System.Web.UI.HtmlControls;
using RestSharp;

namespace CyleVio.LordeRex
{
    public partial class AddUpdConferenceData : System.Web.UI.Page
    {

        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm = new CommanFunction();
        ConferenceCategory ObjConferenceCategory = new ConferenceCategory();
        /// <summary>
        /// Shared by Page_Load, SaveConferenceData and UpdateConferenceData; each path sets the
        /// properties it needs before calling the data layer.
        /// </summary>
        ConferenceData ObjConferenceData = new ConferenceData();
        /// <summary>
        /// Holds the reader for the edit load; filldata closes and disposes it, so it cannot be
        /// read again afterwards.
        /// </summary>
        SqlDataReader SqlReader;

        #region Methods

        #region Save & Update
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an admin in the session the request goes to the login page;
            // Response.Redirect with one argument ends the response, so nothing below runs.
            if (Session["Admin"] == null)
            {

                Response.Redirect("/LordeRex/login");
            }
           
            // Reading msg from session to display after redirection
            lblMsg.Text = Convert.ToString(Session["msg"]);
            // Cleared at once so a message left by a redirect appears on one page load only.
            Session["msg"] = null;

            // On postback the controls keep the posted values, so they are filled only on the
            // first request; refilling would overwrite what the admin typed.
            if (!IsPostBack)
            {
                // The category list must be bound before filldata sets its SelectedValue.
                BindDdConferenceCategory();
                if (Request.QueryString["ID"] != null)
                {

                    // The button text is the mode flag that btnSave_Click and txtTitle_TextChanged
                    // read.
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws for a non-numeric ID.
                    ObjConferenceData.ConferenceID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjConferenceData.SelectConferenceDataByConferenceID();
                    filldata(SqlReader);
                    // Edit and add modes attach different client-side check functions to the
                    // button.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }

                else
                {

                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // Set outside the IsPostBack check, so these handlers are attached on every request.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");

        }
        #endregion
        private void BindDdConferenceCategory()
        {
            ObjConferenceCategory.SelectAllConferenceCategoryForDD(DdConferenceCategory, "ConferenceCategoryName", "ConferenceCategoryID");
            // Inserted at index 0 after binding, so a category left unchosen posts back the value
            // "0".
            DdConferenceCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }
        /// <summary>
        /// Populating Controls with existing data
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {

            // Every returned row is copied into the controls, so with several rows the last one
            // wins, and with none the form stays empty.
            while (SqlReader.Read())
            {
                DdConferenceCategory.SelectedValue = SqlReader["ConferenceCategoryID"].ToString();
                txtConferenceTitle.Text = SqlReader["ConferenceTitle"].ToString();
                txtTitleURL.Text = SqlReader["ConferenceTitleURL"].ToString();
                txtThirdPartyLink.Text = SqlReader["ThirdPartyLink"].ToString();
                // Previews show only when a file name is stored; Image1 and Image2 keep the
                // relative URL, from which UpdateConferenceData later takes the bare file name.
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    Image1.ImageUrl = "../DALTAVOImages/ConferenceImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    Image2.ImageUrl = "../DALTAVOImages/ConferenceImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }
                // lblDoc keeps the stored document name; UpdateConferenceData reuses it when no
                // new file is chosen and deletes that file when a new one replaces it.
                if (SqlReader["ConferenceTableOfContents"].ToString() != "")
                {
                    lblDoc.Text = SqlReader["ConferenceTableOfContents"].ToString();
                    PnlImage10.Visible = true;
                    ltrDodumentView.Text = "<a href='../DALTAVOImages/ConferenceImage/" + SqlReader["ConferenceTableOfContents"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";
                }
                if (SqlReader["ConferenceBrochure"].ToString() != "")
                {
                    lblDoc1.Text = SqlReader["ConferenceBrochure"].ToString();
                    PnlImage101.Visible = true;
                    ltrDodumentView1.Text = "<a href='../DALTAVOImages/ConferenceImage/" + SqlReader["ConferenceBrochure"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";
                }
                txtConferencePrice.Text = SqlReader["ConferencePrice"].ToString();
                txtConferencePriceForMember.Text = SqlReader["ConferencePriceForMember"].ToString();
                txtConferenceSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // Flags are compared as text with "1"; any other value, including a database null,
                // leaves the box unchecked.
                if (SqlReader["ActiveStatus"].ToString() == "1") chkStatus.Checked = true;
                else chkStatus.Checked = false;
                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1") chkDisplayForUserOrPublic.Checked = true;
                else chkDisplayForUserOrPublic.Checked = false;

            }
            SqlReader.Close();
            SqlReader.Dispose();

        }
        #endregion
        #region User-built methods

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // The URL alias is suggested only while adding. When editing, the saved URL is left
            // alone. For example, "Annual Meet & Expo 2024" becomes "annual-meet-and-expo-2024".
            if (btnSave.Text == "Save")
            {
                Regex re = new Regex(@"[^a-zA-Z0-9_]+");
                // Same cleaning steps as the file-name slug in SaveConferenceData, but without the
                // category ID appended.
                String aliasTxt = re.Replace(txtConferenceTitle.Text.Replace("&", "and"), " ");
                aliasTxt = aliasTxt.Trim();
                aliasTxt = aliasTxt.ToLower();
                aliasTxt = aliasTxt.Replace(" ", "-");
                txtTitleURL.Text = aliasTxt;
            }
        }
        /// <summary>
        /// The button keeps the text Page_Load gave it across postbacks, so each submit takes the
        /// same branch.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save") SaveConferenceData();
            if (btnSave.Text == "Update") UpdateConferenceData();
        }
        #endregion
        #region User-defined Methods
        /// <summary>
        /// Save conference Data
        /// </summary>
        private void SaveConferenceData()
        {
            // Declared before the try so the names built before the database call can be reused
            // for the uploads after it.
            string thumbfileName = "";
            string largefileName = "";
            string tocFileName = "";
            string brochureFileName = "";
            try
            {
                // A category left at "Select Category" is passed as 0.
                ObjConferenceData.ConferenceCategoryID = Convert.ToInt32(DdConferenceCategory.SelectedValue);
                ObjConferenceData.ConferenceTitle = txtConferenceTitle.Text;
                // The slug appends the category ID before cleaning, so one title in two categories
                // gives two file names; title "Tech & AI" in category 7 becomes "Tech and AI7" and
                // then "tech-and-ai7".
                string aliasTxt = Regex.Replace(txtConferenceTitle.Text.Replace("&", "and") + DdConferenceCategory.SelectedValue, @"[^a-zA-Z0-9_]+", " ").Trim();
                aliasTxt = aliasTxt.ToLower();
                aliasTxt = aliasTxt.Replace(" ", "-");
                // The stored URL is whatever the text box holds; the slug above names files only.
                ObjConferenceData.ConferenceTitleURL = txtTitleURL.Text;
                // HtmlInputFile.Value is the posted file name and is empty when no file was
                // chosen.
                if (ThumbImg1.Value != "")
                {
                    thumbfileName = aliasTxt;
                    // The extension comes from getContentType, so "Photo.JPEG" in category 7 is
                    // named "tech-and-ai7.jpg"; a type outside its list leaves the name without an
                    // extension.
                    thumbfileName += getContentType(ThumbImg1.Value);
                    ObjConferenceData.SmallImg = thumbfileName;
                }
                else ObjConferenceData.SmallImg = "";

                if (LargeImg1.Value != "")
                {
                    // The suffixes "-l", "-table-of-contents" and "-brochure" keep the four files
                    // of one conference from sharing a name.
                    largefileName = aliasTxt + "-l";
                    largefileName += getContentType(LargeImg1.Value);
                    ObjConferenceData.LargeImg = largefileName;
                }
                else ObjConferenceData.LargeImg = "";

                if (Dodument.Value != "")
                {
                    tocFileName = aliasTxt + "-table-of-contents";
                    tocFileName += getContentType(Dodument.Value);
                    ObjConferenceData.ConferenceTableOfContents = tocFileName;
                }
                else ObjConferenceData.ConferenceTableOfContents = "";

                if (Dodument1.Value != "")
                {
                    brochureFileName = aliasTxt + "-brochure";
                    brochureFileName += getContentType(Dodument1.Value);
                    ObjConferenceData.ConferenceBrochure = brochureFileName;
                }
                else ObjConferenceData.ConferenceBrochure = "";

                ObjConferenceData.ThirdPartyLink = txtThirdPartyLink.Text;
                // An empty or non-numeric price makes Convert.ToInt32 throw. The catch below logs
                // it and shows the message.
                ObjConferenceData.ConferencePrice = Convert.ToInt32(txtConferencePrice.Text);
                ObjConferenceData.ConferencePriceForMember = Convert.ToInt32(txtConferencePriceForMember.Text);
                ObjConferenceData.SmallDescription = txtConferenceSmallDesc.Text;
                ObjConferenceData.Descriptions = textarea1.Value;
 
                ObjConferenceData.MetaTitle = txtMetaTitle.Text;
                ObjConferenceData.MetaKeywords = txtMetaKeywords.Text;
                ObjConferenceData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConferenceData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked) ObjConferenceData.ActiveStatus = 1;
                else ObjConferenceData.ActiveStatus = 0;

                if (chkDisplayForUserOrPublic.Checked) ObjConferenceData.DisplayForUserOrPublic = 1;
                else ObjConferenceData.DisplayForUserOrPublic = 0;
                // The admin value from the session is recorded as the editor.
                ObjConferenceData.UpdatedBy = Convert.ToString(Session["Admin"]);
                int X;
                // The result code decides the outcome: 1 is success, -1 is an error, and any other
                // value means the title already exists in that category.
                X = ObjConferenceData.SaveNewConferenceData();
                // Files are written only after the record is saved, so a rejected insert writes no
                // files.
                if (X == 1)
                {
                    if (Dodument.Value != "") ObjComm.fileUpLoad(Dodument, "../DALTAVOImages/ConferenceImage", tocFileName, Server);
                    if (Dodument1.Value != "") ObjComm.fileUpLoad(Dodument1, "../DALTAVOImages/ConferenceImage", brochureFileName, Server);
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../DALTAVOImages/ConferenceImage", thumbfileName, Server);
                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../DALTAVOImages/ConferenceImage", largefileName, Server);
                    Session["msg"] = "Record Added Successfully";
                    // Passing false keeps Redirect from ending the response inside the try, so no
                    // thread abort reaches the catch below.
                    Response.Redirect("/LordeRex/conference", false);

                }
                else if (X != -1)
                    lblError.Text = "Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                // Any failure, from number parsing to upload, is logged and its message shown on
                // the page, and no redirect happens.
                ObjEx.PublishError("Error in procedure SaveConferenceData()", ex);
                lblError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Update function
        /// </summary>
        private void UpdateConferenceData()
        {
            int X;
            string thumbfileName = "";
            string largefileName = "";
            string tocFileName = "";
            string brochureFileName = "";
            try
            {
                // The ID is read again from the query string on submit; a missing ID makes
                // ToString throw, and the catch handles it.
                ObjConferenceData.ConferenceID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjConferenceData.ConferenceCategoryID = Convert.ToInt32(DdConferenceCategory.SelectedValue);
                ObjConferenceData.ConferenceTitle = txtConferenceTitle.Text;

                // Same slug as the save path, so a changed title or category gives new file names.
                string aliasTxt = Regex.Replace(txtConferenceTitle.Text.Replace("&", "and") + DdConferenceCategory.SelectedValue, @"[^a-zA-Z0-9_]+", " ").Trim();
                aliasTxt = aliasTxt.ToLower();
                aliasTxt = aliasTxt.Replace(" ", "-");

                ObjConferenceData.ConferenceTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    thumbfileName = aliasTxt;
                    thumbfileName += getContentType(ThumbImg1.Value);
                    ObjConferenceData.SmallImg = thumbfileName;
                }
                else
                {
                    // With no new thumbnail the name is taken from the preview URL that filldata
                    // set; an empty ImageUrl gives an empty name.
                    thumbfileName = Path.GetFileName(Image1.ImageUrl);
                    ObjConferenceData.SmallImg = thumbfileName;
                }

                if (LargeImg1.Value != "")
                {
                    largefileName = aliasTxt + "-l";
                    largefileName += getContentType(LargeImg1.Value);
                    ObjConferenceData.LargeImg = largefileName;
                }
                else
                {
                    largefileName = Path.GetFileName(Image2.ImageUrl);
                    ObjConferenceData.LargeImg = largefileName;
                }
                if (Dodument.Value != "")
                {
                    tocFileName = aliasTxt + "-table-of-contents";
                    tocFileName += getContentType(Dodument.Value);
                    ObjConferenceData.ConferenceTableOfContents = tocFileName;
                }
                else
                {
                    // hndImage10 holding "0" keeps the stored document name; any other value
                    // stores an empty name.
                    if (hndImage10.Value == "0")
                    {
                        tocFileName = lblDoc.Text;
                        ObjConferenceData.ConferenceTableOfContents = tocFileName;
                    }
                    else
                        ObjConferenceData.ConferenceTableOfContents = "";
                }

                if (Dodument1.Value != "")
                {
                    brochureFileName = aliasTxt + "-brochure";
                    brochureFileName += getContentType(Dodument1.Value);
                    ObjConferenceData.ConferenceBrochure = brochureFileName;
                }
                else
                {
                    if (hndImage101.Value == "0")
                    {
                        brochureFileName = lblDoc1.Text;
                        ObjConferenceData.ConferenceBrochure = brochureFileName;

                    }
                    else
                        ObjConferenceData.ConferenceBrochure = "";
                }

                ObjConferenceData.ThirdPartyLink = txtThirdPartyLink.Text;
                ObjConferenceData.ConferencePrice = Convert.ToInt32(txtConferencePrice.Text);
                ObjConferenceData.ConferencePriceForMember = Convert.ToInt32(txtConferencePriceForMember.Text);
                ObjConferenceData.SmallDescription = txtConferenceSmallDesc.Text;
                ObjConferenceData.Descriptions = textarea1.Value;
                ObjConferenceData.MetaTitle = txtMetaTitle.Text;
                ObjConferenceData.MetaKeywords = txtMetaKeywords.Text;
                ObjConferenceData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConferenceData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked) ObjConferenceData.ActiveStatus = 1;
                else ObjConferenceData.ActiveStatus = 0;

                if (chkDisplayForUserOrPublic.Checked) ObjConferenceData.DisplayForUserOrPublic = 1;
                else ObjConferenceData.DisplayForUserOrPublic = 0;
                ObjConferenceData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Result codes are read as in SaveConferenceData.
                X = ObjConferenceData.UpdateConferenceDataByConferenceID();

                if (X == 1)
                {
                    // The new file is uploaded before the old one is deleted, and only after the
                    // database update has succeeded; an old file of the new name is kept.
                    if (Dodument.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument, "../DALTAVOImages/ConferenceImage", tocFileName, Server);
                        // The old file is deleted only when its name differs from the new one,
                        // since an upload under the same name has already replaced it.
                        if (lblDoc.Text != tocFileName)
                            DelImg(lblDoc.Text);
                    }
                    if (Dodument1.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument1, "../DALTAVOImages/ConferenceImage", brochureFileName, Server);
                        // For example, changing the title from "Expo" to "Summit" in category 3
                        // uploads "summit3-brochure.pdf" and deletes "expo3-brochure.pdf".
                        if (lblDoc1.Text != brochureFileName)
                            DelImg(lblDoc1.Text);
                    }
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../DALTAVOImages/ConferenceImage", thumbfileName, Server);
                        // Image1.ImageUrl holds a relative path, so only its file name is
                        // compared; DelImg strips the path itself.
                        if (Path.GetFileName(Image1.ImageUrl) != thumbfileName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../DALTAVOImages/ConferenceImage", largefileName, Server);
                        if (Path.GetFileName(Image2.ImageUrl) != largefileName)
                            DelImg(Image2.ImageUrl);
                    }
                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/conference", false);
                }

                else if (X != -1)
                    lblError.Text = "Conference Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                ObjConferenceData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateConferenceData()", ex);
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Lowercases the extension and maps ".jpeg" to ".jpg", so "Brochure.PDF" gives ".pdf"; any
        /// other extension, or none, gives an empty string.
        /// </summary>
        private string getContentType(string strPath)
        {

            var strExt = Path.GetExtension(strPath);
            string contType = "";
            if (strExt.ToLower().Equals(".jpg"))
                contType = ".jpg";
            else if (strExt.ToLower().Equals(".jpeg"))
                contType = ".jpg";
            else if (strExt.ToLower().Equals(".gif"))
                contType = ".gif";
            else if (strExt.ToLower().Equals(".png"))
                contType = ".png";
            else if (strExt.ToLower().Equals(".pdf"))
                contType = ".pdf";
            return contType;
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/conference");
        }
        /// <summary>
        /// Deletes the named file (an image URL or a bare document name) from the conference
        /// folder. A failed delete does not stop the update. Its message is only shown in lblError.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                // GetFileName drops any folder part, so only a file in the conference folder is
                // targeted; File.Delete does not throw when the file is absent.
                System.IO.File.Delete(Server.MapPath("../DALTAVOImages/ConferenceImage/" + System.IO.Path.GetFileName(Path)));
            }
            catch (Exception Ex)
            {
                lblError.Text = Ex.Message;
            }
        }
        #endregion
    
    }
}
