/*
 * Admin form page that creates or edits a best-selling report: category, title and URL, prices,
 * descriptions, meta fields, three flags, two images and three documents. On first load it fills
 * the category drop-down behind a "Select Category" entry of value 0. When an ID is in the query
 * string, it also loads the stored row and switches the button to Update. Save and Update copy the
 * form into the shared data component, build file names from a slug of the title plus the category
 * ID, and write the row. Only when the component returns 1 are uploaded files written to disk, and
 * Update then also removes files replaced under a different name. Any other result shows a
 * duplicate-title message or, for -1, a general error.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    public partial class AddUpdBestSellingReportData : System.Web.UI.Page
    {
        #region " Page Load "

        private Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// Used only for fileUpLoad, which receives the file input, the target folder, the file
        /// name and the Server object.
        /// </summary>
        private Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        /// <summary>
        /// Used only to fill the category drop-down.
        /// </summary>
        Component.BestSellingReportCategory ObjBestSellingReportCategory = new Component.BestSellingReportCategory();
        /// <summary>
        /// Carries the report's values between the form and the database for load, save and update.
        /// </summary>
        Component.BestSellingReportData ObjBestSellingReportData = new Component.BestSellingReportData();
        System.Data.SqlClient.SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect without a second argument ends the request, so nothing below runs when no
            // admin is signed in.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Shows a message an earlier request left in the session, then clears it so it appears
            // only once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (IsPostBack == false)
            {
                // Must run before filldata, so the stored category ID is already among the list
                // items when it is selected.
                BindDdBestSellingReportCategory();

                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjBestSellingReportData.BestSellingReportID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjBestSellingReportData.SelectBestSellingReportDataByBestSellingReportID();
                    filldata(SqlReader);
                    // Edit mode uses the client check pagecheck1() and add mode uses pagecheck().
                    // In each case the postback goes ahead only when the function returns true.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // Attached on every request, so each image input runs its client validation whenever a
            // file is chosen.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");
        }

        #endregion

        #region " bind Methods "

        private void BindDdBestSellingReportCategory()
        {

            ObjBestSellingReportCategory.SelectAllBestSellingReportCategoryForDD(DdBestSellingReportCategory, "BestSellingReportCategoryName", "BestSellingReportCategoryID");
            // The placeholder sits at index 0 with value "0". If it is still selected on save,
            // category ID 0 is sent to the component.
            DdBestSellingReportCategory.Items.Insert(0, new ListItem("Select Category", "0"));

        }

        #endregion

        #region " Function "

        private void filldata(System.Data.SqlClient.SqlDataReader SqlReader)
        {
            // Fills the form from the row. An empty file column leaves its preview or panel as the
            // markup sets it.
            while (SqlReader.Read())
            {
                DdBestSellingReportCategory.SelectedValue = SqlReader["BestSellingReportCategoryID"].ToString();
                txtBestSellingReportTitle.Text = SqlReader["BestSellingReportTitle"].ToString();
                txtTitleURL.Text = SqlReader["BestSellingReportTitleURL"].ToString();
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    // The row stores bare file names, so the folder is prefixed here. Update later
                    // recovers the name from this URL with Path.GetFileName.
                    Image1.ImageUrl = "../GalveNex/BestSellingReportImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }

                if (SqlReader["LargeImg"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/BestSellingReportImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }
                if (SqlReader["BestSellingReportTableOfContents"].ToString() != "")
                {
                    // The label keeps the stored name, which Update reuses when no new document is
                    // chosen and hndImage10 is "0".
                    lblDoc.Text = SqlReader["BestSellingReportTableOfContents"].ToString();
                    PnlImage10.Visible = true;
                    // Builds a View button that opens the stored document in a new tab.
                    ltrDodumentView.Text = "<a href='../GalveNex/BestSellingReportImage/" + SqlReader["BestSellingReportTableOfContents"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";
                }
                if (SqlReader["BestSellingReportBrochure"].ToString() != "")
                {

                    lblDoc1.Text = SqlReader["BestSellingReportBrochure"].ToString();
                    PnlImage101.Visible = true;
                    ltrDodumentView1.Text = "<a href='../GalveNex/BestSellingReportImage/" + SqlReader["BestSellingReportBrochure"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";


                }
                if (SqlReader["BestSellingReportCompanyDemographics"].ToString() != "")
                {

                    lblDoc2.Text = SqlReader["BestSellingReportCompanyDemographics"].ToString();
                    PnlImage102.Visible = true;
                    ltrDodumentView2.Text = "<a href='../GalveNex/BestSellingReportImage/" + SqlReader["BestSellingReportCompanyDemographics"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";


                }
                txtBestSellingReportPrice.Text = SqlReader["BestSellingReportPrice"].ToString();
                txtBestSellingReportPriceForMember.Text = SqlReader["BestSellingReportPriceForMember"].ToString();
                txtBestSellingReportSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // Each flag is checked only for a stored "1".
                if (SqlReader["ActiveStatus"].ToString() == "1")
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
                if (SqlReader["DisplayOnHome"].ToString() == "1")
                    chkDisplayOnHome.Checked = true;
                else
                    chkDisplayOnHome.Checked = false;
                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1")
                    chkDisplayForUserOrPublic.Checked = true;
                else
                    chkDisplayForUserOrPublic.Checked = false;

            }
            // The reader is closed and disposed here, so nothing can read it after this call.
            SqlReader.Close();
            SqlReader.Dispose();
        }

        #endregion

        #region " TextChange event of report title "
        /// <summary>
        /// Only in add mode does a title change rewrite the URL box; in edit mode the stored URL
        /// stays unless typed over. The slug rule is the one used for file names, but without the
        /// category ID: "Solar &amp; Wind Power" gives "solar-and-wind-power".
        /// </summary>
        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
            {
                string strData = System.Text.RegularExpressions.Regex.Replace(txtBestSellingReportTitle.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                strData = strData.ToLower();
                strData = strData.Replace(" ", "-");

                txtTitleURL.Text = strData;
            }
        }
        #endregion

        #region " Save Records "
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Save adds and Update edits. After SaveBestSellingReportData the caption is still
            // Save, so the second test does not also run an update.
            if (btnSave.Text == "Save")
                SaveBestSellingReportData();
            if (btnSave.Text == "Update")
            { UpdateBestSellingReportData(); }
        }
        #endregion

        #region " Save Procedure "
        private void SaveBestSellingReportData()
        {
            // Each name stays empty unless its file input has a file, and the upload step after
            // the insert reuses these same names.
            string smallImgFileName = "";
            string largeImgFileName = "";
            string tableOfContentsFileName = "";
            string brochureFileName = "";
            string companyDemographicsFileName = "";
            try
            {
                ObjBestSellingReportData.BestSellingReportCategoryID = Convert.ToInt32(DdBestSellingReportCategory.SelectedValue);
                ObjBestSellingReportData.BestSellingReportTitle = txtBestSellingReportTitle.Text;
                // Base name for files, built from the title with the category value appended
                // directly. Title "Solar Panels" in category "12" gives "Solar Panels12", then
                // "solar-panels12".
                string strData = System.Text.RegularExpressions.Regex.Replace(txtBestSellingReportTitle.Text.Replace("&", "and") + DdBestSellingReportCategory.SelectedValue, @"[^a-zA-Z0-9_]+", " ").Trim();
                strData = strData.ToLower();
                strData = strData.Replace(" ", "-");
                // The stored URL comes from the text box, not from the file base name.
                ObjBestSellingReportData.BestSellingReportTitleURL = txtTitleURL.Text; ;
                // A chosen file's name is the base name, an optional suffix and the normalized
                // extension. For base "solar-panels12" a JPEG thumbnail becomes
                // "solar-panels12.jpg" and a PNG large image "solar-panels12-l.png". The documents
                // add "-table-of-contents", "-brochure" or "-company-demographics". An empty input
                // stores an empty name.
                if (ThumbImg1.Value != "")
                {
                    smallImgFileName = strData;
                    // getContentType returns an empty string for an unlisted extension, so such a
                    // file gets a name without one.
                    smallImgFileName = smallImgFileName + getContentType(ThumbImg1.Value);
                    ObjBestSellingReportData.SmallImg = smallImgFileName;
                }

                else
                    ObjBestSellingReportData.SmallImg = "";
                if (LargeImg1.Value != "")
                {
                    largeImgFileName = strData + "-l";
                    largeImgFileName = largeImgFileName + getContentType(LargeImg1.Value);
                    ObjBestSellingReportData.LargeImg = largeImgFileName;
                }
                else
                    ObjBestSellingReportData.LargeImg = "";
                if (Dodument.Value != "")
                {
                    tableOfContentsFileName = strData + "-table-of-contents";
                    tableOfContentsFileName = tableOfContentsFileName + getContentType(Dodument.Value);
                    ObjBestSellingReportData.BestSellingReportTableOfContents = tableOfContentsFileName;
                }
                else
                    ObjBestSellingReportData.BestSellingReportTableOfContents = "";
                if (Dodument1.Value != "")
                {
                    brochureFileName = strData + "-brochure";
                    brochureFileName = brochureFileName + getContentType(Dodument1.Value);
                    ObjBestSellingReportData.BestSellingReportBrochure = brochureFileName;
                }
                else
                    ObjBestSellingReportData.BestSellingReportBrochure = "";
                if (Dodument2.Value != "")
                {
                    companyDemographicsFileName = strData + "-company-demographics";
                    companyDemographicsFileName = companyDemographicsFileName + getContentType(Dodument2.Value);
                    ObjBestSellingReportData.BestSellingReportCompanyDemographics = companyDemographicsFileName;
                }
                else
                    ObjBestSellingReportData.BestSellingReportCompanyDemographics = "";
                // Both prices must be whole numbers. Empty or decimal text throws, and the error
                // is published and its message shown on the page.
                ObjBestSellingReportData.BestSellingReportPrice = Convert.ToInt32(txtBestSellingReportPrice.Text);
                ObjBestSellingReportData.BestSellingReportPriceForMember = Convert.ToInt32(txtBestSellingReportPriceForMember.Text);
                ObjBestSellingReportData.SmallDescription = txtBestSellingReportSmallDesc.Text;
                ObjBestSellingReportData.Descriptions = textarea1.Value;
                ObjBestSellingReportData.MetaTitle = txtMetaTitle.Text;
                ObjBestSellingReportData.MetaKeywords = txtMetaKeywords.Text;
                ObjBestSellingReportData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBestSellingReportData.MetaSchema = txtMetaSchema.Text;
                // Each checkbox is stored as 1 or 0.
                if (chkStatus.Checked == true)
                    ObjBestSellingReportData.ActiveStatus = 1;
                else
                    ObjBestSellingReportData.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked == true)
                    ObjBestSellingReportData.DisplayOnHome = 1;
                else
                    ObjBestSellingReportData.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked == true)
                    ObjBestSellingReportData.DisplayForUserOrPublic = 1;
                else
                    ObjBestSellingReportData.DisplayForUserOrPublic = 0;

                // The session's Admin value is recorded as the editor.
                ObjBestSellingReportData.UpdatedBy = Convert.ToString(Session["Admin"]);

                int result;
                result = ObjBestSellingReportData.SaveNewBestSellingReportData();
                // Files are written only after the component returns 1, so a rejected or failed
                // insert writes nothing to disk. A result of -1 shows the general error, and any
                // other value shows the duplicate-title message.
                if (result == 1)
                {
                    // Each upload uses the name already stored in the row and the same folder that
                    // filldata and the View links read from.
                    if (Dodument.Value != "")
                        ObjComm.fileUpLoad(Dodument, "../GalveNex/BestSellingReportImage", tableOfContentsFileName, Server);
                    if (Dodument1.Value != "")
                        ObjComm.fileUpLoad(Dodument1, "../GalveNex/BestSellingReportImage", brochureFileName, Server);
                    if (Dodument2.Value != "")
                        ObjComm.fileUpLoad(Dodument2, "../GalveNex/BestSellingReportImage", companyDemographicsFileName, Server);
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BestSellingReportImage", smallImgFileName, Server);
                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/BestSellingReportImage", largeImgFileName, Server);
                    Session["msg"] = "Record Added Successfully";
                    // Passing false keeps the redirect from aborting the thread, so the catch
                    // below is not entered by that abort.
                    Response.Redirect("/LordeRex/best-selling-report", false);
                }
                else if (result != -1)
                    lblError.Text = "Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception Ex)
            {
                // Any exception, including a failed conversion of the category or a price, is
                // published and its message shown in lblError.
                ObjEx.PublishError("Error in procedure SaveBestSellingReportData()", Ex);
                lblError.Text = Ex.Message;
            }
            finally
            {
            }
        }
        #endregion

        #region " Update Procedure "
        private void UpdateBestSellingReportData()
        {
            int result;
            string smallImgFileName = "";
            string largeImgFileName = "";
            string tableOfContentsFileName = "";
            string brochureFileName = "";
            string companyDemographicsFileName = "";
            try
            {
                // The row to update is named by the query string ID.
                ObjBestSellingReportData.BestSellingReportID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjBestSellingReportData.BestSellingReportCategoryID = Convert.ToInt32(DdBestSellingReportCategory.SelectedValue);
                ObjBestSellingReportData.BestSellingReportTitle = txtBestSellingReportTitle.Text;
                // Same base name as in SaveBestSellingReportData. For an unchanged title and
                // category, a new file of the same extension gets the name already stored.
                string strData = System.Text.RegularExpressions.Regex.Replace(txtBestSellingReportTitle.Text.Replace("&", "and") + DdBestSellingReportCategory.SelectedValue, @"[^a-zA-Z0-9_]+", " ").Trim();
                strData = strData.ToLower();
                strData = strData.Replace(" ", "-");
                ObjBestSellingReportData.BestSellingReportTitleURL = txtTitleURL.Text; ;
                if (ThumbImg1.Value != "")
                {
                    smallImgFileName = strData;
                    smallImgFileName = smallImgFileName + getContentType(ThumbImg1.Value);
                    ObjBestSellingReportData.SmallImg = smallImgFileName;
                }
                else
                {
                    // With no new thumbnail, the current name is kept, read back from the URL
                    // filldata set on first load. If no image was stored, that URL and so the name
                    // are empty.
                    smallImgFileName = System.IO.Path.GetFileName(Image1.ImageUrl);
                    ObjBestSellingReportData.SmallImg = smallImgFileName;
                }
                if (LargeImg1.Value != "")
                {
                    largeImgFileName = strData + "-l";
                    largeImgFileName = largeImgFileName + getContentType(LargeImg1.Value);
                    ObjBestSellingReportData.LargeImg = largeImgFileName;
                }
                else
                {
                    largeImgFileName = System.IO.Path.GetFileName(Image2.ImageUrl);
                    ObjBestSellingReportData.LargeImg = largeImgFileName;
                }
                if (Dodument.Value != "")
                {
                    tableOfContentsFileName = strData + "-table-of-contents";
                    tableOfContentsFileName = tableOfContentsFileName + getContentType(Dodument.Value);
                    ObjBestSellingReportData.BestSellingReportTableOfContents = tableOfContentsFileName;
                }
                else
                {
                    // With no new document, hndImage10 decides: "0" keeps the name held in lblDoc,
                    // and any other value stores an empty name. The file on disk is not removed in
                    // that case, since deletion below happens only when a new file is chosen.
                    if (hndImage10.Value == "0")
                    {
                        tableOfContentsFileName = lblDoc.Text;
                        ObjBestSellingReportData.BestSellingReportTableOfContents = tableOfContentsFileName;
                    }
                    else
                        ObjBestSellingReportData.BestSellingReportTableOfContents = "";

                }
                if (Dodument1.Value != "")
                {
                    brochureFileName = strData + "-brochure";
                    brochureFileName = brochureFileName + getContentType(Dodument1.Value);
                    ObjBestSellingReportData.BestSellingReportBrochure = brochureFileName;
                }
                else
                {
                    // Same keep-or-clear rule as the table of contents, driven by hndImage101 and
                    // lblDoc1.
                    if (hndImage101.Value == "0")
                    {
                        brochureFileName = lblDoc1.Text;
                        ObjBestSellingReportData.BestSellingReportBrochure = brochureFileName;
                    }
                    else
                        ObjBestSellingReportData.BestSellingReportBrochure = "";

                }
                if (Dodument2.Value != "")
                {
                    companyDemographicsFileName = strData + "-company-demographics";
                    companyDemographicsFileName = companyDemographicsFileName + getContentType(Dodument2.Value);
                    ObjBestSellingReportData.BestSellingReportCompanyDemographics = companyDemographicsFileName;
                }
                else
                {
                    // Same keep-or-clear rule, driven by hndImage102 and lblDoc2.
                    if (hndImage102.Value == "0")
                    {
                        companyDemographicsFileName = lblDoc2.Text;
                        ObjBestSellingReportData.BestSellingReportCompanyDemographics = companyDemographicsFileName;
                    }
                    else
                        ObjBestSellingReportData.BestSellingReportCompanyDemographics = "";

                }
                // Prices are whole numbers, as in the save path. A failed conversion is published
                // and shown.
                ObjBestSellingReportData.BestSellingReportPrice = Convert.ToInt32(txtBestSellingReportPrice.Text);
                ObjBestSellingReportData.BestSellingReportPriceForMember = Convert.ToInt32(txtBestSellingReportPriceForMember.Text);
                ObjBestSellingReportData.SmallDescription = txtBestSellingReportSmallDesc.Text;
                ObjBestSellingReportData.Descriptions = textarea1.Value;
                ObjBestSellingReportData.MetaTitle = txtMetaTitle.Text;
                ObjBestSellingReportData.MetaKeywords = txtMetaKeywords.Text;
                ObjBestSellingReportData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjBestSellingReportData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked == true)
                    ObjBestSellingReportData.ActiveStatus = 1;
                else
                    ObjBestSellingReportData.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked == true)
                    ObjBestSellingReportData.DisplayOnHome = 1;
                else
                    ObjBestSellingReportData.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked == true)
                    ObjBestSellingReportData.DisplayForUserOrPublic = 1;
                else
                    ObjBestSellingReportData.DisplayForUserOrPublic = 0;

                ObjBestSellingReportData.UpdatedBy = Convert.ToString(Session["Admin"]);
                result = ObjBestSellingReportData.UpdateBestSellingReportDataByBestSellingReportID();

                // Same result codes as the insert: 1 is success, -1 the general error, anything
                // else a duplicate title in the category.
                if (result == 1)
                {
                    // The new file is written first and the old one is removed afterwards, when
                    // its name differs. For each document, both steps happen only when a new file
                    // was chosen.
                    if (Dodument.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument, "../GalveNex/BestSellingReportImage", tableOfContentsFileName, Server);
                        // Deletion is skipped when the names match, because both refer to the same
                        // path. If lblDoc.Text is empty, the path is the folder itself;
                        // File.Exists is false for a directory, so DelImg does nothing.
                        if (lblDoc.Text != tableOfContentsFileName)
                            DelImg("../GalveNex/BestSellingReportImage/" + lblDoc.Text);
                    }
                    if (Dodument1.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument1, "../GalveNex/BestSellingReportImage", brochureFileName, Server);
                        if (lblDoc1.Text != brochureFileName)
                            DelImg("../GalveNex/BestSellingReportImage/" + lblDoc1.Text);
                    }
                    if (Dodument2.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument2, "../GalveNex/BestSellingReportImage", companyDemographicsFileName, Server);
                        if (lblDoc2.Text != companyDemographicsFileName)
                            DelImg("../GalveNex/BestSellingReportImage/" + lblDoc2.Text);
                    }
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BestSellingReportImage", smallImgFileName, Server);
                        // Names are compared after stripping the folder, but Image1.ImageUrl
                        // already holds the relative path, so it goes to DelImg as is.
                        if (System.IO.Path.GetFileName(Image1.ImageUrl) != smallImgFileName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/BestSellingReportImage", largeImgFileName, Server);
                        if (System.IO.Path.GetFileName(Image2.ImageUrl) != largeImgFileName)
                            DelImg(Image2.ImageUrl);
                    }
                    Session["msg"] = "File updated Successfully";
                    // Passing false keeps the redirect from aborting the thread inside the try.
                    Response.Redirect("/LordeRex/best-selling-report", false);
                }
                else if (result != -1)
                    lblError.Text = "BestSellingReport Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                ObjBestSellingReportData = null;
            }
            catch (Exception Ex)
            {
                // Any exception is published through the exception helper and its message shown in
                // lblError.
                ObjEx.PublishError("Error in procedure UpdateBestSellingReportData()", Ex);
                lblError.Text = Ex.Message;
            }
            finally
            {
            }
        }
        #endregion

        #region " Function For Geting File Type "
        /// <summary>
        /// Maps the file's extension, ignoring case, to the one used in stored names. ".jpg" and
        /// ".jpeg" both give ".jpg", and ".gif", ".png" and ".pdf" map to themselves. Any other
        /// extension, or none, gives an empty string: "Cover.JPEG" yields ".jpg" and "notes.txt"
        /// yields "".
        /// </summary>
        private string getContentType(string strPath)
        {
            string strExtension = System.IO.Path.GetExtension(strPath);

            string strContentType = "";

            if (strExtension.ToLower().Equals((".jpg")))
                strContentType = ".jpg";
            else if (strExtension.ToLower().Equals((".jpeg")))
                strContentType = ".jpg";

            else if (strExtension.ToLower().Equals((".gif")))
                strContentType = ".gif";

            else if (strExtension.ToLower().Equals((".png")))
                strContentType = ".png";

            else if (strExtension.ToLower().Equals((".pdf")))
                strContentType = ".pdf";


            return strContentType;
        }
        #endregion

        #region " Back "
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Leaves without saving; Redirect without a second argument ends the request.
            Response.Redirect("/LordeRex/best-selling-report");
        }
        #endregion

        #region " delete image "
        /// <summary>
        /// Deletes the file at the site-relative URL, mapped to disk, when it exists there. Any
        /// failure is shown in lblError, but a later redirect leaves the page before it is seen.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                // MapPath turns the site-relative path into a disk path, and a missing file is
                // skipped without error.
                if (System.IO.File.Exists(Server.MapPath(Path)))
                    System.IO.File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        #endregion
    }
}
