/*
 * Lets an admin add a new conclusion paper or edit an existing one. An ID in the query string
 * selects edit mode. On first load it binds the user-type repeater and the category list. For an
 * edit it then reads the stored row into the form and ticks the linked user types. On postback the
 * button text, "Save" or "Update", decides whether the form goes to an insert or an update through
 * one shared ConclusionPaperData object. Uploaded images are written to disk, and user-type links
 * saved, only after the data layer returns 1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Component;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.SqlClient;
using Utility;

namespace CyleVio.LordeRex
{
    public class AddUpdConclusionPaperData : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DdConclusionPaperCategory;
        protected TextBox txtConclusionPaperTitle;
        protected TextBox txtTitleURL;
        protected HtmlInputFile ThumbImg1;
        protected System.Web.UI.WebControls.Image Image1;
        protected HtmlInputFile LargeImg1;
        protected System.Web.UI.WebControls.Image Image2;
        protected TextBox txtConclusionPaperSmallDesc;
        protected HtmlTextArea textarea1;
        protected TextBox txtMetaTitle;
        protected TextBox txtMetaKeywords;
        protected TextBox txtMetaDescriptions;
        protected TextBox txtMetaSchema;
        protected CheckBox chkStatus;
        protected CheckBox chkDisplayForUserOrPublic;
        protected Repeater RptrUserType;
        protected Button btnSave;
        protected Button btnBack;
        protected Footer Footer1;
        /// <summary>
        /// Set to "1" when at least one stored user type matches a repeater row during an edit; it
        /// is never reset to anything else here.
        /// </summary>
        protected HiddenField hdnSelectSize;

        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm = new CommanFunction();

        ConclusionPaperCategory ObjConclusionPaperCategory = new ConclusionPaperCategory();
        /// <summary>
        /// Shared by loading, saving and updating within one request; after an insert it carries
        /// the new paper's ID, which the user-type links then use.
        /// </summary>
        ConclusionPaperData ObjConclusionPaperData = new ConclusionPaperData();
        ConclusionPaperUserType ObjConclusionPaperUserType = new ConclusionPaperUserType();

        SqlDataReader SqlReader = null;
        SqlDataReader SqlReaderUserType = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect without a second argument ends the response, so nothing below runs
            // for a visitor with no admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // A message left by the previous request is shown once and then cleared, so a refresh
            // does not show it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            // Binding runs only on the first request, because rebinding on a postback would reset
            // the category and user-type choices the admin made.
            if (!IsPostBack)
            {
                // The repeater must be bound before filldata runs, because ticking stored user
                // types searches RptrUserType.Items.
                BindAllUserTypeForAdmin();
                // The list must hold the categories before filldata sets SelectedValue to the
                // stored category ID.
                BindDdConclusionPaperCategory();

                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    // A non-numeric ID throws here. The
                    // reader gets at most the one row for that ID.
                    ObjConclusionPaperData.ConclusionPaperID = Convert.ToInt32(Request.QueryString["ID"]); //ConclusionPaperID
                    SqlReader = ObjConclusionPaperData.SelectConclusionPaperDataByConclusionPaperID();     //ConclusionPaperID
                    filldata(SqlReader);
                    // Edit mode gets a different client-side check than add mode, so validation
                    // can differ between a new paper and an existing one.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }

            }
            // Each file input runs a client-side check as soon as a file is picked.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");
        }

        private void BindDdConclusionPaperCategory()
        {
            ObjConclusionPaperCategory.SelectAllConclusionPaperCategoryForDD(DdConclusionPaperCategory, "ConclusionPaperCategoryName", "ConclusionPaperCategoryID");
            // The placeholder goes in after binding so it stays first. Saving with it still
            // selected sends category ID 0.
            DdConclusionPaperCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        /// <summary>
        /// Copies each row from the reader into the form. An image value containing "https:" is
        /// used as the URL unchanged. Any other value is put under the local image folder, so
        /// "abc.jpg" becomes "../GalveNex/ConclusionPaperImage/abc.jpg". An empty value leaves the
        /// image hidden and its URL unset. UpdateConclusionPaperData later reads these ImageUrl
        /// values back to keep the current file names.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdConclusionPaperCategory.SelectedValue = SqlReader["ConclusionPaperCategoryID"].ToString(); //ConclusionPaperCategoryID
                txtConclusionPaperTitle.Text = SqlReader["ConclusionPaperTitle"].ToString();
                txtTitleURL.Text = SqlReader["ConclusionPaperTitleURL"].ToString();
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    if (SqlReader["SmallImg"].ToString().Contains("https:"))
                        Image1.ImageUrl = SqlReader["SmallImg"].ToString();
                    else
                        Image1.ImageUrl = "../GalveNex/ConclusionPaperImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    if (SqlReader["LargeImg"].ToString().Contains("https:"))
                        Image2.ImageUrl = SqlReader["LargeImg"].ToString();
                    else
                        Image2.ImageUrl = "../GalveNex/ConclusionPaperImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }
                txtConclusionPaperSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();

                // The flag is compared as text, so only "1" ticks the box and any other value,
                // including an empty one, clears it.
                if (SqlReader["ActiveStatus"].ToString() == "1")
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;

                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1")
                    chkDisplayForUserOrPublic.Checked = true;
                else
                    chkDisplayForUserOrPublic.Checked = false;
                
                // Runs once for each row read, so the user-type ticks match the paper just loaded.
                FillConclusionPaperUserTypeDataByConclusionPaperID();
            }
            // The reader is closed here only after every row has been read.
            SqlReader.Close();
            SqlReader.Dispose();
        }

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Only a new paper gets its URL rebuilt from the title, so editing a title never
            // changes an existing paper's stored URL.
            if (btnSave.Text == "Save")
            {
                // "&" becomes "and", runs of non-alphanumeric characters become one space, and the
                // result is then dashed. For example, "Q&A: 2020 Plan" gives "qanda-2020-plan".
                string q = Regex.Replace(txtConclusionPaperTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                q = q.ToLower();
                // Trim runs before spaces become dashes, so the result never starts or ends with a
                // dash.
                q = q.Replace(" ", "-");
                txtTitleURL.Text = q;
            }
        }

        /// <summary>
        /// Only one branch can match, because the button text is either "Save" or "Update".
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveConclusionPaperData();
            if (btnSave.Text == "Update")
                UpdateConclusionPaperData();
        }

        private void SaveConclusionPaperData()
        {
            string thumbFileName = "";
            string largeFileName = "";
            try
            {
                ObjConclusionPaperData.ConclusionPaperCategoryID = Convert.ToInt32(DdConclusionPaperCategory.SelectedValue);
                ObjConclusionPaperData.ConclusionPaperTitle = txtConclusionPaperTitle.Text;
                int code;
                // The image base name is built from the title with the category ID appended and no
                // separator. For example, "Q&A: 2020 Plan" in category 7 becomes "QandA: 2020
                // Plan7", then "qanda-2020-plan7". The same title in another category therefore
                // gets a different file name.
                string urlimg = Regex.Replace(txtConclusionPaperTitle.Text.Replace("&", "and")+ DdConclusionPaperCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                urlimg = urlimg.ToLower();
                urlimg = urlimg.Replace(" ", "-");
                // The stored URL comes from the textbox, which the admin may have typed or
                // txtTitle_TextChanged may have filled; it is not rebuilt here.
                ObjConclusionPaperData.ConclusionPaperTitleURL = txtTitleURL.Text;
                if (ThumbImg1.Value != "")
                {
                    thumbFileName = urlimg;
                    // The extension comes from getContentType. A type it does not map gives "", so
                    // the stored name then has no extension.
                    thumbFileName += getContentType(ThumbImg1.Value);
                    ObjConclusionPaperData.SmallImg = thumbFileName;
                }
                else
                    ObjConclusionPaperData.SmallImg = "";
                if (LargeImg1.Value != "")
                {
                    // The large image gets a "-l" suffix so it never shares a name with the
                    // thumbnail, e.g. "qanda-2020-plan7-l.png".
                    largeFileName = urlimg + "-l";
                    largeFileName += getContentType(LargeImg1.Value);
                    ObjConclusionPaperData.LargeImg = largeFileName;
                }
                else
                    ObjConclusionPaperData.LargeImg = "";
                ObjConclusionPaperData.SmallDescription = txtConclusionPaperSmallDesc.Text;
                ObjConclusionPaperData.Descriptions = textarea1.Value;
                ObjConclusionPaperData.MetaTitle = txtMetaTitle.Text;
                ObjConclusionPaperData.MetaKeywords = txtMetaKeywords.Text;
                ObjConclusionPaperData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConclusionPaperData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjConclusionPaperData.ActiveStatus = 1;
                else
                    ObjConclusionPaperData.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjConclusionPaperData.DisplayForUserOrPublic = 1;
                else
                    ObjConclusionPaperData.DisplayForUserOrPublic = 0;
                ObjConclusionPaperData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // The page reads the result this way: 1 means inserted, -1 means an error, and any
                // other value means the title already exists in that category.
                code = ObjConclusionPaperData.SaveNewConclusionPaperData();
                if (code == 1)
                {
                    // Files are written only after a successful insert, so a rejected or failed
                    // save leaves no new images on disk.
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/ConclusionPaperImage", thumbFileName, Server);
                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/ConclusionPaperImage", largeFileName, Server);

                    // The user types are linked to the new paper's ID, which the insert sets.
                    SaveConclusionPaperUserType(ObjConclusionPaperData.ConclusionPaperID);

                    Session["msg"] = "Record Added Successfully";
                    // With false the response is not ended, so the method returns normally and no
                    // abort exception reaches the catch below.
                    Response.Redirect("/LordeRex/conclusion-paper", false);
                }
                else if (code != -1)
                    lblError.Text = "Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                // Any failure while building or saving is logged and its message shown, and the
                // form stays on the page.
                ObjEx.PublishError("Error in procedure SaveConclusionPaperData()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateConclusionPaperData()
        {
            int code;
            string thumbFileName = "";
            string largeFileName = "";

            try
            {
                // A missing or non-numeric ID throws here and ends up in the catch below.
                ObjConclusionPaperData.ConclusionPaperID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjConclusionPaperData.ConclusionPaperCategoryID = Convert.ToInt32(DdConclusionPaperCategory.SelectedValue);
                ObjConclusionPaperData.ConclusionPaperTitle = txtConclusionPaperTitle.Text;

                string urlimg = Regex.Replace(txtConclusionPaperTitle.Text.Replace("&", "and")+ DdConclusionPaperCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                urlimg = urlimg.ToLower();
                urlimg = urlimg.Replace(" ", "-");
                ObjConclusionPaperData.ConclusionPaperTitleURL = txtTitleURL.Text;
                
                if (ThumbImg1.Value != "")
                {
                    thumbFileName = urlimg;
                    thumbFileName += getContentType(ThumbImg1.Value);
                    ObjConclusionPaperData.SmallImg = thumbFileName;
                }
                else
                {
                    // With no new upload the current image is kept. A local URL is cut to its file
                    // name, so "../GalveNex/ConclusionPaperImage/abc.jpg" gives "abc.jpg". A URL
                    // containing "https:" is stored whole. If no image was stored, ImageUrl is
                    // empty and the stored name is "".
                    if (!Image1.ImageUrl.Contains("https:"))
                    {
                        thumbFileName = Path.GetFileName(Image1.ImageUrl);
                        ObjConclusionPaperData.SmallImg = thumbFileName;
                    }
                    else
                        ObjConclusionPaperData.SmallImg = Image1.ImageUrl;
                        
                }
                if (LargeImg1.Value != "")
                {
                    largeFileName = urlimg + "-l";
                    largeFileName += getContentType(LargeImg1.Value);
                    ObjConclusionPaperData.LargeImg = largeFileName;
                }
                else
                {
                    // Same rule as the thumbnail, using the large image's current URL.
                    if (!Image2.ImageUrl.Contains("https:"))
                    {
                        largeFileName = Path.GetFileName(Image2.ImageUrl);
                        ObjConclusionPaperData.LargeImg = largeFileName;
                    }
                    else
                        ObjConclusionPaperData.LargeImg = Image2.ImageUrl;
                        
                }
                ObjConclusionPaperData.SmallDescription = txtConclusionPaperSmallDesc.Text;
                ObjConclusionPaperData.Descriptions = textarea1.Value;
                ObjConclusionPaperData.MetaTitle = txtMetaTitle.Text;
                ObjConclusionPaperData.MetaKeywords = txtMetaKeywords.Text;
                ObjConclusionPaperData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjConclusionPaperData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjConclusionPaperData.ActiveStatus = 1;
                else
                    ObjConclusionPaperData.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjConclusionPaperData.DisplayForUserOrPublic = 1;
                else
                    ObjConclusionPaperData.DisplayForUserOrPublic = 0;
                ObjConclusionPaperData.UpdatedBy = Convert.ToString(Session["Admin"]);

                // The return codes are read the same way as for an insert, with "other" meaning a
                // duplicate title in the category.
                code = ObjConclusionPaperData.UpdateConclusionPaperDataByConclusionPaperID();
                if (code == 1)
                {
                    if (ThumbImg1.Value != "")
                    {
                        // The new file is saved first. The old one is deleted only when its name
                        // differs, so a new file of the same name is kept.
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/ConclusionPaperImage", thumbFileName, Server);
                        if (!Image1.ImageUrl.Contains("https:") && Path.GetFileName(Image1.ImageUrl) != thumbFileName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/ConclusionPaperImage", largeFileName, Server);
                        if (!Image2.ImageUrl.Contains("https:") && Path.GetFileName(Image2.ImageUrl) != largeFileName)
                            DelImg(Image2.ImageUrl);
                    }

                    // The links are replaced rather than merged: every existing link for the paper
                    // is deleted, then one is inserted for each ticked row.
                    DeleteConclusionPaperUserTypeDataByConclusionPaperID();
                    SaveConclusionPaperUserType(Convert.ToInt32( Request.QueryString["ID"]));

                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/conclusion-paper", false);
                }
                else if (code != -1)
                    lblError.Text = "ConclusionPaper Title Already Exists in the same category";
                else
                    lblError.Text = "An error occured !! Please try after some time.";

                ObjConclusionPaperData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateConclusionPaperData()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Maps a file name's extension to the stored one, ignoring case. For example, "Photo.JPEG"
        /// gives ".jpg", "a.png" gives ".png", and "a.bmp" or a name without an extension gives "".
        /// </summary>
        private string getContentType(string strPath)
        {
            string extension = System.IO.Path.GetExtension(strPath);
            string ext = "";
            if (extension.ToLower().Equals(".jpg"))
                ext = ".jpg";
            else if (extension.ToLower().Equals(".jpeg"))
                ext = ".jpg";
            else if (extension.ToLower().Equals(".gif"))
                ext = ".gif";
            else if (extension.ToLower().Equals(".png"))
                ext = ".png";
            return ext;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/conclusion-paper");
        }

        /// <summary>
        /// Path is a site-relative image URL that is resolved to disk with MapPath; the file is
        /// deleted when it exists there. A failure is shown on the page instead of stopping the update.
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
        /// The repeater is bound and shown only when the first table has rows. Otherwise it keeps
        /// its state from the markup, and no user types can be linked.
        /// </summary>
        private void BindAllUserTypeForAdmin()
        {
            UserType ObjUType = new UserType();
            DataSet ds = ObjUType.SelectAllUserTypeForAdmin();
            if (ds.Tables[0].Rows.Count > 0)
            {
                RptrUserType.DataSource = ds.Tables[0];
                RptrUserType.DataBind();
                RptrUserType.Visible = true;
            }
        }
        /// <summary>
        /// For each stored link, every repeater row whose hidden ID matches is ticked. Errors are
        /// logged but not shown, so the form still loads without the ticks.
        /// </summary>
        private void FillConclusionPaperUserTypeDataByConclusionPaperID()
        {
            try
            {
                ObjConclusionPaperUserType.ConclusionPaperID = Convert.ToInt32( Request.QueryString["ID"]);
                SqlReaderUserType = ObjConclusionPaperUserType.SelectConclusionPaperUserTypeDataByConclusionPaperID();
                while (SqlReaderUserType.Read())
                {
                    foreach (RepeaterItem rptitem in RptrUserType.Items)
                    {
                        HiddenField hdnUserTypeID = (HiddenField)rptitem.FindControl("hdnUserTypeID");
                        CheckBox chkUserType = (CheckBox)rptitem.FindControl("CheckBoxUserType");

                        // IDs are compared as integers, so text like "07" and "7" still match. A
                        // non-numeric value throws and is logged by the catch.
                        if (Convert.ToInt32(hdnUserTypeID.Value) == Convert.ToInt32(SqlReaderUserType["UserTypeID"].ToString()))
                        {
                            hdnSelectSize.Value = "1";
                            chkUserType.Checked = true;
                        }
                    }
                }
                SqlReaderUserType.Close();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure FillConclusionPaperUserTypeDataByConclusionPaperID()", ex);
            }
        }

        /// <summary>
        /// Inserts one link for each ticked row, reusing the same object with its ID fields reset
        /// each time. An exception stops the remaining inserts and is only logged, so the caller
        /// still reports success.
        /// </summary>
        private void SaveConclusionPaperUserType(int ConclusionPaperID)
        {
            try
            {
                foreach (RepeaterItem rptitem in RptrUserType.Items)
                {
                    HiddenField hdnUserTypeID = (HiddenField)rptitem.FindControl("hdnUserTypeID"); 
                    CheckBox chkUserType = (CheckBox)rptitem.FindControl("CheckBoxUserType");

                    if (chkUserType.Checked)
                    {
                        ObjConclusionPaperUserType.ConclusionPaperID =ConclusionPaperID;
                        ObjConclusionPaperUserType.UserTypeID = Convert.ToInt32(hdnUserTypeID.Value);
                        ObjConclusionPaperUserType.SaveConclusionPaperUserType();
                    }
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveConclusionPaperUserType()", ex);
            }
        }

        /// <summary>
        /// Removes every user-type link for the query-string ID, ahead of
        /// SaveConclusionPaperUserType re-adding the ticked ones.
        /// </summary>
        private void DeleteConclusionPaperUserTypeDataByConclusionPaperID()
        {
            try
            {
                ObjConclusionPaperUserType.ConclusionPaperID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjConclusionPaperUserType.DeleteConclusionPaperUserTypeDataByConclusionPaperID();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure DeleteConclusionPaperUserTypeDataByConclusionPaperID()", ex);
            }
        }
    }
}
