/*
 * An admin form creates or edits an analysis and opinion paper record: category, title URL, two
 * images, text, meta fields, flags and the user types linked to it. Page_Load turns away requests
 * with no admin session and binds the user type repeater and category list. With an ID in the
 * query string it switches btnSave to Update and fills the controls from the stored row.
 * btnSave_Click picks the insert or update path by the button text. Each path copies the controls
 * into the shared data component and writes the record; only on a return of 1 does it upload
 * images, rewrite user type links and redirect.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;

namespace CyleVio.LordeRex
{
    public class AddUpdAnalysisAndOpinionPaperData : System.Web.UI.Page
    {
       
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Component.AnalysisAndOpinionPaperCategory ObjAnalysisAndOpinionPaperCategory = new Component.AnalysisAndOpinionPaperCategory();
        /// <summary>
        /// One component carries the record's fields to the insert and update calls, and its ID to
        /// the user type link calls. After UpdateAnalysisAndOpinionPaperData runs, it is null for
        /// the rest of the request.
        /// </summary>
        Component.AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new Component.AnalysisAndOpinionPaperData();
        Component.AnalysisAndOpinionPaperUserType ObjAnalysisAndOpinionPaperUserType = new Component.AnalysisAndOpinionPaperUserType();
        /// <summary>
        /// Holds the paper row read in Page_Load; filldata closes it.
        /// </summary>
        SqlDataReader SqlReader;
        /// <summary>
        /// Holds the paper's user type link rows, used only inside
        /// FillAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID.
        /// </summary>
        SqlDataReader SqlReaderUserType;

        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DdAnalysisAndOpinionPaperCategory;
        protected TextBox txtAnalysisAndOpinionPaperTitle;
        protected TextBox txtTitleURL;
        protected System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;
        protected Image Image1;
        protected System.Web.UI.HtmlControls.HtmlInputFile LargeImg1;
        protected Image Image2;
        protected TextBox txtAnalysisAndOpinionPaperSmallDesc;
        protected System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected TextBox txtMetaTitle;
        protected TextBox txtMetaKeywords;
        protected TextBox txtMetaDescriptions;
        protected TextBox txtMetaSchema;
        protected CheckBox chkStatus;
        protected CheckBox chkDisplayOnHome;
        protected CheckBox chkDisplayForUserOrPublic;
        protected Repeater RptrUserType;
        protected Button btnSave;
        protected Button btnBack;
        protected Footer Footer1;
        protected HiddenField hdnSelectSize;


        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so nothing below runs for a
            // request with no admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message left in Session by an earlier request is shown on one load only, because
            // it is cleared right after being read.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both lists are bound before filldata runs. filldata selects a category by value
                // and checks repeater items, so those items must already exist.
                BindAllUserTypeForAdmin();
                BindDdAnalysisAndOpinionPaperCategory();
               
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    // A non-numeric ID throws here, and nothing here catches it.
                    ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjAnalysisAndOpinionPaperData.SelectAnalysisAndOpinionPaperDataByAnalysisAndOpinionPaperID();
                    filldata(SqlReader);
                    // The edit form gets the pagecheck1 client check and the new form gets
                    // pagecheck. The postback happens only when that script returns true.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // The change handlers on both file inputs are set on every request, postbacks
            // included.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");
            
        }

        private void BindDdAnalysisAndOpinionPaperCategory()
        {
            ObjAnalysisAndOpinionPaperCategory.SelectAllAnalysisAndOpinionPaperCategoryForDD(DdAnalysisAndOpinionPaperCategory, "AnalysisAndOpinionPaperCategoryName", "AnalysisAndOpinionPaperCategoryID");
            // A placeholder with value 0 sits at index 0, so a form left on it sends category ID 0
            // to the save.
            DdAnalysisAndOpinionPaperCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        /// <summary>
        /// Each row read overwrites every control and fills the user type checkboxes again. The
        /// reader is closed and disposed here, so the caller must not use it afterwards.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdAnalysisAndOpinionPaperCategory.SelectedValue = SqlReader["AnalysisAndOpinionPaperCategoryID"].ToString();
                txtAnalysisAndOpinionPaperTitle.Text = SqlReader["AnalysisAndOpinionPaperTitle"].ToString();
                txtTitleURL.Text = SqlReader["AnalysisAndOpinionPaperTitleURL"].ToString();

                // An empty image column leaves the preview hidden and its ImageUrl empty, and the
                // update path later stores that back as an empty name. A value holding https: is
                // used as given; any other value is a file name under the paper image folder.
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    if (SqlReader["SmallImg"].ToString().Contains("https:"))
                        Image1.ImageUrl = SqlReader["SmallImg"].ToString();
                    else
                        Image1.ImageUrl = "../GalveNex/AnalysisAndOpinionPaperImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }

                if (SqlReader["LargeImg"].ToString() != "")
                {
                    if (SqlReader["LargeImg"].ToString().Contains("https:"))
                        Image2.ImageUrl = SqlReader["LargeImg"].ToString();
                    else
                        Image2.ImageUrl = "../GalveNex/AnalysisAndOpinionPaperImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }

                txtAnalysisAndOpinionPaperSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                txtMetaTitle.Text  = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
               
                // Flags are stored as 1 or 0. Any value other than "1", including a database null,
                // which gives an empty string, unchecks the box.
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

                // This reads the paper ID from the query string again, not from the row.
                FillAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID();
            }
            SqlReader.Close();
            SqlReader.Dispose();
        }
       
        //title url on title change
        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Only the new-record form derives the URL from the title. An existing paper keeps its
            // stored URL unless the URL box is edited by hand.
            if (btnSave.Text == "Save")
            {
                // "&" becomes "and", each run of characters outside letters, digits and underscore
                // becomes one space, then spaces become hyphens. For example, "Oil & Gas 2024!"
                // gives "oil-and-gas-2024".
                string TitleURL = Regex.Replace(txtAnalysisAndOpinionPaperTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                TitleURL = TitleURL.ToLower();
                TitleURL = TitleURL.Replace(" ", "-");
                txtTitleURL.Text = TitleURL;
            }
        }


        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button text picks the path. It is set to Update on the first load in edit mode
            // and kept across postbacks by view state. Any other text runs neither path.
            if (btnSave.Text == "Save")
                SaveAnalysisAndOpinionPaperData();
            if (btnSave.Text == "Update")
                UpdateAnalysisAndOpinionPaperData();
        }

        private void SaveAnalysisAndOpinionPaperData()
        {
            string SmallImgName = "";
            string LargeImgName = "";

            try
            {
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(DdAnalysisAndOpinionPaperCategory.SelectedValue);
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = txtAnalysisAndOpinionPaperTitle.Text;
               
                int ReturnVal;

                // This slug only names the image files, and the category value is appended to the
                // title with no separator. For example, title "Oil & Gas" in category 7 gives
                // "oil-and-gas7", so a JPEG thumbnail becomes "oil-and-gas7.jpg" and a PNG large
                // image becomes "oil-and-gas7-l.png".
                string TitleURL = Regex.Replace(txtAnalysisAndOpinionPaperTitle.Text.Replace("&", "and") + DdAnalysisAndOpinionPaperCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                TitleURL = TitleURL.ToLower();
                TitleURL = TitleURL.Replace(" ", "-");

                // The stored URL is whatever txtTitleURL holds, filled by txtTitle_TextChanged or
                // typed by hand, not the slug computed above.
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    SmallImgName = TitleURL;
                    // An extension other than jpg, jpeg, gif or png gives an empty suffix, so the
                    // file name is stored and saved with no extension.
                    SmallImgName += getContentType(ThumbImg1.Value);
                    ObjAnalysisAndOpinionPaperData.SmallImg = SmallImgName;
                }
                else
                    ObjAnalysisAndOpinionPaperData.SmallImg = "";

                if (LargeImg1.Value != "")
                {
                    LargeImgName = TitleURL + "-l";
                    LargeImgName += getContentType(LargeImg1.Value);
                    ObjAnalysisAndOpinionPaperData.LargeImg = LargeImgName;
                }
                else
                    ObjAnalysisAndOpinionPaperData.LargeImg = "";

                ObjAnalysisAndOpinionPaperData.SmallDescription = txtAnalysisAndOpinionPaperSmallDesc.Text;
                ObjAnalysisAndOpinionPaperData.Descriptions = textarea1.Value;
                ObjAnalysisAndOpinionPaperData.MetaTitle =txtMetaTitle.Text;
                ObjAnalysisAndOpinionPaperData.MetaKeywords = txtMetaKeywords.Text ;
                ObjAnalysisAndOpinionPaperData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjAnalysisAndOpinionPaperData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjAnalysisAndOpinionPaperData.ActiveStatus = 1;
                else
                    ObjAnalysisAndOpinionPaperData.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ObjAnalysisAndOpinionPaperData.DisplayOnHome = 1;
                else
                    ObjAnalysisAndOpinionPaperData.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
                else
                    ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;
               
                // The admin session value is recorded as the editor of the record.
                ObjAnalysisAndOpinionPaperData.UpdatedBy = Convert.ToString(Session["Admin"]);
              
                // The return code decides the outcome: 1 means written, -1 means an error, and any
                // other value is shown as a duplicate title in the same category.
                ReturnVal = ObjAnalysisAndOpinionPaperData.SaveNewAnalysisAndOpinionPaperData();
               
                if (ReturnVal == 1)
                {
                    // Files are written only after the insert succeeds, under the names already
                    // stored on the record, so a rejected insert writes no files.
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/AnalysisAndOpinionPaperImage", SmallImgName, Server);
                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/AnalysisAndOpinionPaperImage", LargeImgName, Server);
                   
                    // The user types are linked to the new paper's ID, which the insert sets.
                    SaveAnalysisAndOpinionPaperUserType(ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperID);
                  
                    Session["msg"] = "Record Added Successfully";
                    // Passing false lets the response run on instead of ending it, so the
                    // surrounding catch is not reached by a thread abort.
                    Response.Redirect("/LordeRex/analysis-and-opinion-paper", false);
                }
                else if (ReturnVal != -1)
                    lblError.Text = "Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                // Any exception, such as a bad category value or a failed upload, is logged and
                // its message is shown. When an upload throws, the record is already saved.
                ObjEx.PublishError("Error in procedure SaveAnalysisAndOpinionPaperData()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// This runs the same copy as the save, but keeps the current image names when no new file
        /// is chosen. It deletes replaced local files after upload and replaces the whole set of
        /// user type links.
        /// </summary>
        private void UpdateAnalysisAndOpinionPaperData()
        {
            int ReturnVal;
            string SmallImgName = "";
            string LargeImgName = "";
            try
            {
                // The ID is read from the query string again on the postback, so a request without
                // an ID throws here and ends in the catch.
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(DdAnalysisAndOpinionPaperCategory.SelectedValue);
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitle = txtAnalysisAndOpinionPaperTitle.Text;

                string TitleURL = Regex.Replace(txtAnalysisAndOpinionPaperTitle.Text.Replace("&", "and") + DdAnalysisAndOpinionPaperCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                TitleURL = TitleURL.ToLower();
                TitleURL = TitleURL.Replace(" ", "-");
                
                ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperTitleURL = txtTitleURL.Text;

                if (ThumbImg1.Value != "")
                {
                    SmallImgName = TitleURL;
                    SmallImgName += getContentType(ThumbImg1.Value);
                    ObjAnalysisAndOpinionPaperData.SmallImg = SmallImgName;
                }
                else
                {
                    // Local images are stored as a bare file name, so the folder path added by
                    // filldata is stripped again here. For example,
                    // "../GalveNex/AnalysisAndOpinionPaperImage/x.jpg" becomes "x.jpg". Absolute
                    // https URLs are kept whole.
                    if (!Image1.ImageUrl.Contains("https:"))
                    {
                        SmallImgName = System.IO.Path.GetFileName(Image1.ImageUrl);
                        ObjAnalysisAndOpinionPaperData.SmallImg = SmallImgName;
                    }
                    else
                        ObjAnalysisAndOpinionPaperData.SmallImg = Image1.ImageUrl;
                }

                if (LargeImg1.Value != "")
                {
                    LargeImgName = TitleURL + "-l";
                    LargeImgName += getContentType(LargeImg1.Value);
                    ObjAnalysisAndOpinionPaperData.LargeImg = LargeImgName;
                }
                else
                {
                    if (!Image2.ImageUrl.Contains("https:"))
                    {
                        LargeImgName = System.IO.Path.GetFileName(Image2.ImageUrl);
                        ObjAnalysisAndOpinionPaperData.LargeImg = LargeImgName;
                    }
                    else
                        ObjAnalysisAndOpinionPaperData.LargeImg = Image2.ImageUrl;
                }
               
                ObjAnalysisAndOpinionPaperData.SmallDescription = txtAnalysisAndOpinionPaperSmallDesc.Text;
                ObjAnalysisAndOpinionPaperData.Descriptions = textarea1.Value;
                ObjAnalysisAndOpinionPaperData.MetaTitle = txtMetaTitle.Text ;
                ObjAnalysisAndOpinionPaperData.MetaKeywords = txtMetaKeywords.Text ;
                ObjAnalysisAndOpinionPaperData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjAnalysisAndOpinionPaperData.MetaSchema = txtMetaSchema.Text;

                if (chkStatus.Checked)
                    ObjAnalysisAndOpinionPaperData.ActiveStatus = 1;
                else
                    ObjAnalysisAndOpinionPaperData.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ObjAnalysisAndOpinionPaperData.DisplayOnHome = 1;
                else
                    ObjAnalysisAndOpinionPaperData.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
                else
                    ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;

                ObjAnalysisAndOpinionPaperData.UpdatedBy = Convert.ToString(Session["Admin"]);
                ReturnVal = ObjAnalysisAndOpinionPaperData.UpdateAnalysisAndOpinionPaperDataByAnalysisAndOpinionPaperID();
                if (ReturnVal == 1)
                {
                    // The old local file is removed only after the new one is uploaded, and only
                    // when its name differs from the new one's. https images are not local files
                    // and are never deleted.
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/AnalysisAndOpinionPaperImage", SmallImgName, Server);
                        // For example, an old "oil-and-gas7.png" replaced by a JPEG saved as
                        // "oil-and-gas7.jpg" is deleted. An old "oil-and-gas7.jpg" is not deleted,
                        // because it has the new file's name.
                        if (!Image1.ImageUrl.Contains("https:") && System.IO.Path.GetFileName(Image1.ImageUrl) != SmallImgName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/AnalysisAndOpinionPaperImage", LargeImgName, Server);
                        if (!Image2.ImageUrl.Contains("https:") && System.IO.Path.GetFileName(Image2.ImageUrl) != LargeImgName)
                            DelImg(Image2.ImageUrl);
                    }
                  


                    // Links are replaced as a whole: every row for the ID is removed, then one row
                    // is added for each checked repeater item. Both helpers log errors and carry
                    // on, so the success message and redirect follow even when a link write fails.
                    DeleteAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID();
                    SaveAnalysisAndOpinionPaperUserType(Convert.ToInt32(Request.QueryString["ID"]));

                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/analysis-and-opinion-paper", false);
                }
                else if (ReturnVal != -1)
                    lblError.Text = "AnalysisAndOpinionPaper Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                // The component is dropped once the update is done.
                ObjAnalysisAndOpinionPaperData = null;
              
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateAnalysisAndOpinionPaperData()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Maps an uploaded path's extension, without regard to case, to the saved suffix. ".JPEG"
        /// or ".jpg" gives ".jpg", ".gif" and ".png" stay as they are, and any other extension, or
        /// none, gives an empty string.
        /// </summary>
        private string getContentType(string strPath)
        {
            string Extent = Path.GetExtension(strPath);
            string PhotoType = "";
            if (Extent.ToLower().Equals(".jpg"))
                PhotoType = ".jpg";
            else if (Extent.ToLower().Equals(".jpeg"))
                PhotoType = ".jpg";
            else if (Extent.ToLower().Equals(".gif"))
                PhotoType = ".gif";
            else if (Extent.ToLower().Equals(".png"))
                PhotoType = ".png";
            return PhotoType;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/analysis-and-opinion-paper");
        }
     
        /// <summary>
        /// The site-relative image URL is mapped to disk with MapPath and the file deleted when it
        /// exists there. A failure is shown in lblError and does not stop the caller.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                if (System.IO.File.Exists(Server.MapPath(Path)))
                    System.IO.File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// When the user type table is empty, the repeater is not bound here, so the later loops
        /// over its items do nothing.
        /// </summary>
        private void BindAllUserTypeForAdmin()
        {
            Component.UserType clobj = new Component.UserType();
            DataSet ds = clobj.SelectAllUserTypeForAdmin();
            if (ds.Tables[0].Rows.Count > 0)
            {
                RptrUserType.DataSource = ds.Tables[0];
                RptrUserType.DataBind();
                RptrUserType.Visible = true;
            }
        }

        /// <summary>
        /// For each stored link row, every repeater item is scanned and the one whose hidden ID
        /// matches is checked. For example, stored user types 2 and 5 check exactly those two boxes
        /// and set hdnSelectSize to "1". With no stored rows, nothing is checked and hdnSelectSize
        /// is not changed.
        /// </summary>
        private void FillAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()
        {
            try
            {              
                ObjAnalysisAndOpinionPaperUserType.AnalysisAndOpinionPaperID = Convert.ToInt32(Request.QueryString["ID"]);
                SqlReaderUserType = ObjAnalysisAndOpinionPaperUserType.SelectAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID();
                while (SqlReaderUserType.Read())
                {
                    foreach (RepeaterItem lib in RptrUserType.Items)
                    {
                        HiddenField hdnUserTypeID = (HiddenField)lib.FindControl("hdnUserTypeID");
                        CheckBox CheckBoxUserType = (CheckBox)lib.FindControl("CheckBoxUserType");
                     
                        // Both IDs are compared as integers, so a hidden value of "05" still
                        // matches a stored 5.
                        if (Convert.ToInt32(hdnUserTypeID.Value) == Convert.ToInt32(SqlReaderUserType["UserTypeID"].ToString()))
                        {
                            hdnSelectSize.Value = "1";
                            CheckBoxUserType.Checked = true;                        
                        }
                    }
                }
                SqlReaderUserType.Close();
              
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure FillAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()", ex);
            }
        }

        /// <summary>
        /// Inserts one link per checked item, reusing the one user type component and setting its
        /// paper ID and user type ID before each insert. An exception stops the loop at that item
        /// and is only logged.
        /// </summary>
        private void SaveAnalysisAndOpinionPaperUserType(int AnalysisAndOpinionPaperID)
        {
            try
            {
                foreach (RepeaterItem lib in RptrUserType.Items)
                {
                    HiddenField hdnUserTypeID = (HiddenField)lib.FindControl("hdnUserTypeID");
                    CheckBox CheckBoxUserType = (CheckBox)lib.FindControl("CheckBoxUserType");
                    if (CheckBoxUserType.Checked)
                    {                      
                        ObjAnalysisAndOpinionPaperUserType.AnalysisAndOpinionPaperID = AnalysisAndOpinionPaperID;
                        ObjAnalysisAndOpinionPaperUserType.UserTypeID = Convert.ToInt32(hdnUserTypeID.Value);                      
                        ObjAnalysisAndOpinionPaperUserType.SaveAnalysisAndOpinionPaperUserType();
                    }
                }
               
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveAnalysisAndOpinionPaperUserType()", ex);
            }
        }

        /// <summary>
        /// Removes every user type link for the paper ID in the query string. It must run before
        /// the re-insert, or the checked types would be added on top of the old rows.
        /// </summary>
        private void DeleteAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()
        {
            try
            {               
                ObjAnalysisAndOpinionPaperUserType.AnalysisAndOpinionPaperID = Convert.ToInt32(Request.QueryString["ID"]);               
                ObjAnalysisAndOpinionPaperUserType.DeleteAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure DeleteAnalysisAndOpinionPaperUserTypeDataByAnalysisAndOpinionPaperID()", ex);
            }
        }
    
    }
}
