/*
 * Admin page that both creates and edits a forum session record. Page_Load sends visitors without
 * an admin session to the login page. On first load with a ForumSessionsID query value, it
 * switches the save button to "Update" and fills the form through filldata; otherwise it leaves
 * the blank form in "Save" mode. btnSave_Click reads the button text to pick SaveForumSessions or
 * UpdateForumSessions. Each copies the form into the shared ForumSessions field, calls the data
 * layer, and only on a result of 1 writes uploaded images and redirects to the list. In edit mode
 * the Image1 and Image2 URLs carry the stored image names across the postback to the update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Component;

namespace CyleVio.LordeRex
{
    public partial class AddUpdForumSessions : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        /// <summary>
        /// Shared entity. Page_Load gives it the ID before the select call, and the save and update
        /// methods fill it from the form before calling the data layer.
        /// </summary>
        ForumSessions ForumSessions = new ForumSessions();
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so nothing below runs for a
            // request without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // Shows a one-time message left in session, then clears it so a refresh does not show
            // it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // The presence of the ID picks edit mode. The "Update" text set here is kept in
                // view state, and btnSave_Click tests it on the postback.
                if (Request.QueryString["ForumSessionsID"] != null)
                {
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric id. Page_Load has
                    // no handler, so the error is not caught here.
                    ForumSessions.ForumSessionsID = Convert.ToInt32(Request.QueryString["ForumSessionsID"]);
                    SqlReader = ForumSessions.SelectForumSessionsDataByID();
                    filldata(SqlReader);
                    // The client-side check runs before the postback, and a false return cancels
                    // it. Edit mode uses a different check function than create mode.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }

            // These handlers are attached on every request, postbacks included, so they apply in
            // both modes.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");

        }

        #region Data
        /// <summary>
        /// Copies the record into the form. Each row read overwrites the controls, so with several
        /// rows the last one wins, and with none the form stays empty. The reader is closed and
        /// disposed after the loop.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdForumSessionss.SelectedValue = SqlReader["ForumSessionsType"].ToString();
                txtForumSessionsTitle.Text = SqlReader["ForumSessionsTitle"].ToString();
                txtForumSessionssTitleUrl.Text = SqlReader["ForumSessionsTitleUrl"].ToString();
                txtSmallDescription.Text = SqlReader["ForumSessionsSmallDescription"].ToString();
                textarea1.Value = SqlReader["ForumSessionsDescription"].ToString();
                // Written as MM/dd/yyyy in en-US, the same culture the save and update methods
                // parse with, so an unchanged field reads back as the same date.
                txtForumSessionsDate.Text = Convert.ToDateTime(SqlReader["ForumSessionsDate"]).ToString("MM/dd/yyyy", new System.Globalization.CultureInfo("en-US"));
                txtForumSessionsTime.Text = SqlReader["ForumSessionsTime"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                txtForumSessionsSpeaker.Text = SqlReader["ForumSessionsSpeaker"].ToString();
                string location = SqlReader["ForumSessionsLocation"].ToString();
                // The view link is added only for http or https addresses or well-formed relative
                // ones. The raw text still goes into the text box below either way.
                if (location != "" && IsLinkableLocation(location))
                {
                    // The location is attribute-encoded before being placed inside the
                    // single-quoted href.
                    ltrForumSessionsLocation.Text = "<a href='" + HttpUtility.HtmlAttributeEncode(location) + "' target='_blank' style='text-decoration:none;position: absolute; margin-left: 5px;color: #000;'> Click here to view</a>";
                }
                
                txtForumSessionsLocation.Text = SqlReader["ForumSessionsLocation"].ToString();
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    // ImageUrl also carries the stored file name into UpdateForumSessions. That
                    // method takes the name back with Path.GetFileName when no new file is chosen.
                    Image1.ImageUrl = "../GalveNex/ForumSessionssImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }

                if (SqlReader["LargeImage"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/ForumSessionssImage/" + SqlReader["LargeImage"].ToString();
                    Image2.Visible = true;
                }
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                
                // Flags are stored as 1 or 0; any other value leaves the box unchecked.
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
            SqlReader.Close();
            SqlReader.Dispose();
        }

        private static bool IsLinkableLocation(string location)
        {
            Uri locationUri;
            if (Uri.TryCreate(location, UriKind.Absolute, out locationUri))
                return locationUri.Scheme == Uri.UriSchemeHttp || locationUri.Scheme == Uri.UriSchemeHttps;
            return Uri.IsWellFormedUriString(location, UriKind.Relative);
        }
        #endregion

        #region Save Edit
        /// <summary>
        /// Both branches test the button text set in Page_Load. They are separate ifs, but the text
        /// does not change between them, so at most one runs.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveForumSessions();

            if (btnSave.Text == "Update")
                UpdateForumSessions();
        }

        #region SaveData 
        /// <summary>
        /// Creates a record. Every field is assigned before the insert, and image files are written
        /// to disk only after the insert reports success, so a rejected title writes no file.
        /// </summary>
        private void SaveForumSessions()
        {
            string FileName = "", LargeImgName = "";
            try
            {
                ForumSessions.ForumSessionsType = DdForumSessionss.SelectedValue;
                ForumSessions.ForumSessionsTitle = txtForumSessionsTitle.Text.Trim();
                ForumSessions.ForumSessionsTime = txtForumSessionsTime.Text.Trim();
                
                int intResult;

                System.Globalization.CultureInfo cultures = new System.Globalization.CultureInfo("en-US");
                // With NoCurrentDateDefault, a time-only entry gets 1 January of year 1 instead of
                // today's date. Text that is not a date throws and lands in the catch.
                ForumSessions.ForumSessionsDate = DateTime.Parse(txtForumSessionsDate.Text, cultures, System.Globalization.DateTimeStyles.NoCurrentDateDefault);

                // Slug: "&" becomes "and", then each run of characters other than letters, digits
                // and underscore becomes one space, then the result is lowercased and spaces
                // become hyphens. "Q&A: 2024 Outlook" gives "qanda-2024-outlook".
                string strTitle = System.Text.RegularExpressions.Regex.Replace(txtForumSessionsTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");

                // The slug is derived from the title here. The title URL text box is not read, so
                // anything typed into it is replaced.
                ForumSessions.ForumSessionsTitleUrl = strTitle;
                ForumSessions.ForumSessionsSmallDescription = txtSmallDescription.Text;
                ForumSessions.ForumSessionsDescription = textarea1.Value;
                // An empty or non-numeric display order throws. The catch below logs it and shows
                // the message.
                ForumSessions.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);

                ForumSessions.ForumSessionsSpeaker = txtForumSessionsSpeaker.Text;
                ForumSessions.ForumSessionsLocation = txtForumSessionsLocation.Text;
              
                // The stored name is a generated unique name plus an extension from
                // getContentType. An upload whose extension is not jpg, jpeg, gif or png gets no
                // extension at all.
                if (ThumbImg1.Value != "")
                {
                    FileName = ObjComm.UniqueFileName(Session);
                    FileName = FileName + getContentType(ThumbImg1.Value);
                    ForumSessions.SmallImg = FileName;
                }
                else
                    ForumSessions.SmallImg = "";

                if (LargeImg1.Value != "")
                {
                    LargeImgName = ObjComm.UniqueFileName(Session);
                    LargeImgName = LargeImgName + getContentType(LargeImg1.Value);
                    ForumSessions.LargeImage = LargeImgName;
                }
                else
                    ForumSessions.LargeImage = "";

                if (chkStatus.Checked)
                    ForumSessions.ActiveStatus = 1;
                else
                    ForumSessions.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ForumSessions.DisplayOnHome = 1;
                else
                    ForumSessions.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ForumSessions.DisplayForUserOrPublic = 1;
                else
                    ForumSessions.DisplayForUserOrPublic = 0;

                ForumSessions.MetaTitle = txtMetaTitle.Text;
                ForumSessions.MetaKeywords = txtMetaKeywords.Text;
                ForumSessions.MetaDescriptions = txtMetaDescriptions.Text;
                intResult = ForumSessions.SaveNewForumSessions();
                // 1 means inserted and -1 means the title already exists. Any other value is
                // reported as a general error.
                if (intResult == 1)
                {
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/ForumSessionssImage", FileName, Server);

                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/ForumSessionssImage", LargeImgName, Server);

                    Session["msg"] = "Record Added Successfully";
                    // Passing false lets the request finish without aborting the thread; the
                    // method does no further work after this.
                    Response.Redirect("/LordeRex/forum-sessions", false);
                }
                else if (intResult == -1)
                    lblError.Text = "News Event Title Already Exists ";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                // The failure is logged and its message is shown on the page.
                ObjEx.PublishError("Error in procedure SaveForumSessions()", ex);
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region UpdateData
        /// <summary>
        /// Updates the record named by the query string. Unlike the insert, it keeps the current
        /// image names when no new file is picked, and it stamps UpdatedBy and UpdatedOn.
        /// </summary>
        private void UpdateForumSessions()
        {
            string FileName = "", LargeImgName = "";
            try
            {
                // If the ID is missing from the query string, the value is null and ToString()
                // throws; the catch reports it.
                ForumSessions.ForumSessionsID = Convert.ToInt32(Request.QueryString["ForumSessionsID"].ToString());
                ForumSessions.ForumSessionsType = DdForumSessionss.SelectedValue;
                ForumSessions.ForumSessionsTitle = txtForumSessionsTitle.Text.Trim();

                ForumSessions.ForumSessionsSmallDescription = txtSmallDescription.Text;
                ForumSessions.ForumSessionsDescription = textarea1.Value;

                int intResult;
                System.Globalization.CultureInfo cultures = new System.Globalization.CultureInfo("en-US");
                ForumSessions.ForumSessionsDate = DateTime.Parse(txtForumSessionsDate.Text, cultures, System.Globalization.DateTimeStyles.NoCurrentDateDefault);

                ForumSessions.ForumSessionsTime = txtForumSessionsTime.Text.Trim();

                string strTitle = System.Text.RegularExpressions.Regex.Replace(txtForumSessionsTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");

                ForumSessions.ForumSessionsTitleUrl = strTitle;

                ForumSessions.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (ThumbImg1.Value != "")
                {
                    FileName = ObjComm.UniqueFileName(Session);
                    FileName = FileName + getContentType(ThumbImg1.Value);
                    ForumSessions.SmallImg = FileName;
                }
                else
                {
                    // With no new file, the existing name is taken from the URL set by filldata.
                    // For a record without an image, ImageUrl is empty, so the name saved is empty
                    // as well.
                    FileName = System.IO.Path.GetFileName(Image1.ImageUrl);
                    ForumSessions.SmallImg = FileName;
                }

                if (LargeImg1.Value != "")
                {
                    LargeImgName = ObjComm.UniqueFileName(Session);
                    LargeImgName = LargeImgName + getContentType(LargeImg1.Value);
                    ForumSessions.LargeImage = LargeImgName;
                }
                else
                {
                    LargeImgName = System.IO.Path.GetFileName(Image2.ImageUrl);
                    ForumSessions.LargeImage = LargeImgName;
                }

                if (chkStatus.Checked)
                    ForumSessions.ActiveStatus = 1;
                else
                    ForumSessions.ActiveStatus = 0;

                if (chkDisplayOnHome.Checked)
                    ForumSessions.DisplayOnHome = 1;
                else
                    ForumSessions.DisplayOnHome = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ForumSessions.DisplayForUserOrPublic = 1;
                else
                    ForumSessions.DisplayForUserOrPublic = 0;

                ForumSessions.ForumSessionsSpeaker = txtForumSessionsSpeaker.Text;
                ForumSessions.ForumSessionsLocation = txtForumSessionsLocation.Text;

                ForumSessions.UpdatedBy = Session["Admin"].ToString();
                // Stamped in UTC, not server local time.
                ForumSessions.UpdatedOn = System.DateTime.UtcNow;


                ForumSessions.MetaTitle = txtMetaTitle.Text;
                ForumSessions.MetaKeywords = txtMetaKeywords.Text;
                ForumSessions.MetaDescriptions = txtMetaDescriptions.Text;

                // Uses the same result codes as the insert: 1 means success and -1 means a
                // duplicate title.
                intResult = ForumSessions.UpdateForumSessionsByID();
               
                if (intResult == 1)
                {
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/ForumSessionssImage", FileName, Server);
                        // The old file is deleted only after the new one is written, and only when
                        // its name differs; DelImg maps the relative ImageUrl to the server path.
                        if (System.IO.Path.GetFileName(Image1.ImageUrl) != FileName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/ForumSessionssImage", LargeImgName, Server);
                        if (System.IO.Path.GetFileName(Image2.ImageUrl) != LargeImgName)
                            DelImg(Image2.ImageUrl);
                    }

                    Session["msg"] = "Record Updated Successfully";
                    Response.Redirect("/LordeRex/forum-sessions", false);
                }
                else if (intResult == -1)
                    lblError.Text = "News Event Title Already Exists ";
                else
                    lblError.Text = "An error occured !! Please try after some time.";

                ForumSessions = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateForumSessions()", ex);
                lblError.Text = ex.Message;
            }
        }

        #endregion
        #endregion

        #region ImageOperation
        /// <summary>
        /// Maps a path's extension, ignoring case, to the extension used for the stored name.
        /// "Photo.JPEG" gives ".jpg", ".gif" and ".png" keep theirs, and anything else gives an
        /// empty string.
        /// </summary>
        private string getContentType(string strPath)
        {
            string ext = System.IO.Path.GetExtension(strPath);
            string strConverter = "";
            if (ext.ToLower().Equals(".jpg"))
                strConverter = ".jpg";
            else if (ext.ToLower().Equals(".jpeg"))
                strConverter = ".jpg";
            else if (ext.ToLower().Equals(".gif"))
                strConverter = ".gif";
            else if (ext.ToLower().Equals(".png"))
                strConverter = ".png";

            return strConverter;
        }
        /// <summary>
        /// Path is the page-relative ImageUrl, mapped to a physical path before deleting. A failure
        /// shows its message in lblError instead of throwing.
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
        #endregion

        /// <summary>
        /// Leaves without saving; the one-argument redirect ends the response.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/forum-sessions");
        }

        /// <summary>
        /// Fills the title URL box with the same slug that save and update compute, so the user
        /// sees it before saving. The value in the box is not what gets stored.
        /// </summary>
        protected void txtForumSessionsTitle_TextChanged(object sender, EventArgs e)
        {
            string strTitle = System.Text.RegularExpressions.Regex.Replace(txtForumSessionsTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
            strTitle = strTitle.ToLower();
            strTitle = strTitle.Replace(" ", "-");

            txtForumSessionssTitleUrl.Text = strTitle;
        }
    }
}
