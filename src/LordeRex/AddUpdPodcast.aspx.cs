/*
 * Admin page for creating and editing a podcast and the set of user types linked to it. Page_Load
 * redirects visitors without an admin session to login and binds the user-type repeater on first
 * load. It then either loads the podcast named by the ID query value through filldata or proposes
 * the next display order for a new one. btnSave_Click chooses SavePodcast or UpdatePodcast by the
 * button text. Each writes the podcast first and, on success, writes the uploaded image and then
 * the checked user types. The repeater's checkboxes are the only source of the user-type links,
 * and an update replaces the whole set.
 */
using System;
using System.Data;
using System.Linq;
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
    public partial class AddUpdPodcast : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        PodcastData ObjPodcast = new PodcastData();
        /// <summary>
        /// Shared by the user-type helpers; each sets the IDs it needs before calling the data
        /// layer.
        /// </summary>
        PodcastUserType ObjPodcastUserType = new PodcastUserType();
        SqlDataReader SqlReader;
        SqlDataReader SqlReaderUserType;

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Must run before filldata, because FillPodcastUserTypeDataByPodcastID ticks
                // checkboxes in the repeater items bound here.
                BindAllUserTypeForAdmin();
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjPodcast.PodcastID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjPodcast.SelectPodcastByID();
                    filldata(SqlReader);
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // A new podcast is offered the next slot, so a highest order of 7 gives 8. A
                    // result of zero or below gives 1.
                    int MaxDisplayOrder = ObjPodcast.SelectMaxDisplayOrder();
                    if (MaxDisplayOrder > 0)
                        txtDisplayOrder.Text = (MaxDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// Loads the record into the form and, for each row read, ticks the linked user types. The
        /// reader is closed after the loop.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtPodcast.Text = SqlReader["PodcastName"].ToString();
                txtPodcastPunchLine.Text = SqlReader["PodcastPunchLine"].ToString();
                txtPodcastAudioLink.Text = SqlReader["PodcastAudioLink"].ToString();
                textarea1.Value = SqlReader["PodcastDescription"].ToString();

                if (SqlReader["PodcastImages"].ToString() != "")
                {
                    // An image stored as a full https URL is shown as it is. Any other value is
                    // treated as a file name under the local PodcastImage folder.
                    if (SqlReader["PodcastImages"].ToString().Contains("https:"))
                        CategoryImageThumb.ImageUrl = SqlReader["PodcastImages"].ToString();
                    else
                        CategoryImageThumb.ImageUrl = "../GalveNex/PodcastImage/" + SqlReader["PodcastImages"].ToString();

                    CategoryImageThumb.Visible = true;
                }
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                
                // ActiveStatus is converted to a number, so a null or non-numeric value throws
                // here. The other two flags are compared as text.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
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

                FillPodcastUserTypeDataByPodcastID();
            }
            SqlReader.Close();

        }
        #endregion

        #region SaveData & Update
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SavePodcast();
            else if (btnSave.Text == "Update")
                UpdatePodcast();
        }

        /// <summary>
        /// Inserts a podcast. The image name is built from the slug, so "Tech &amp; Talk" with a
        /// .png upload is stored as "tech-and-talk-JalreTra.png".
        /// </summary>
        private void SavePodcast()
        {
            string FileName = "";
            try
            {
                ObjPodcast.PodcastName = txtPodcast.Text;
                ObjPodcast.PodcastPunchLine = txtPodcastPunchLine.Text;
                int intResult;
                string strURL = System.Text.RegularExpressions.Regex.Replace(txtPodcast.Text.Trim().Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strURL = strURL.ToLower();
                strURL = strURL.Replace(" ", "-");
                ObjPodcast.PodcastNameURL = strURL;
                if (txtCategoryImage.Value != "")
                {
                    FileName = strURL + "-JalreTra";
                    FileName = FileName + getContentType(txtCategoryImage.Value);
                    ObjPodcast.PodcastImages = FileName;
                }
                else
                    ObjPodcast.PodcastImages = "";

                ObjPodcast.PodcastAudioLink = txtPodcastAudioLink.Text;
                ObjPodcast.PodcastDescription = textarea1.Value;
                ObjPodcast.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                
                if (chkStatus.Checked)
                    ObjPodcast.ActiveStatus = 1;
                else
                    ObjPodcast.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked)
                    ObjPodcast.DisplayOnHome = 1;
                else
                    ObjPodcast.DisplayOnHome = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjPodcast.DisplayForUserOrPublic = 1;
                else
                    ObjPodcast.DisplayForUserOrPublic = 0;

                // Convert.ToString gives an empty string rather than throwing when the session
                // value is null.
                ObjPodcast.UpdatedBy = Convert.ToString(Session["Admin"]);
                intResult = ObjPodcast.SaveNewPodcast();

                // A positive result is taken as the new podcast's ID and used to link the checked
                // user types. Zero or below is reported as a duplicate.
                if (intResult > 0)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/PodcastImage", FileName, Server);
                    }
                    SavePodcastUserType(intResult);
                    Session["msg"] = "Podcast Added Successfully";
                    Response.Redirect("/LordeRex/podcast", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SavePodcast()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Updates the podcast named by the ID query value; Convert.ToInt32 turns a missing value
        /// into 0.
        /// </summary>
        private void UpdatePodcast()
        {
            string FileName = "";
            try
            {
                ObjPodcast.PodcastID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjPodcast.PodcastName = txtPodcast.Text;
                ObjPodcast.PodcastPunchLine = txtPodcastPunchLine.Text;
                int intResult;
                string strURL = System.Text.RegularExpressions.Regex.Replace(txtPodcast.Text.Trim().Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strURL = strURL.ToLower();
                strURL = strURL.Replace(" ", "-");
                ObjPodcast.PodcastNameURL = strURL;
                if (txtCategoryImage.Value != "")
                {
                    // The name depends only on the title slug and the extension. Re-uploading
                    // under an unchanged title with the same extension therefore gives the old
                    // file's name, and the delete check below then keeps that file.
                    FileName = strURL + "-JalreTra";
                    FileName = FileName + getContentType(txtCategoryImage.Value);
                    ObjPodcast.PodcastImages = FileName;
                }
                else
                {
                    // With no new upload, an external https image is kept as its full URL and a
                    // local one as its bare file name, matching how filldata told them apart.
                    if (!CategoryImageThumb.ImageUrl.Contains("https:"))
                    {
                        FileName = System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl);
                        ObjPodcast.PodcastImages = FileName;
                    }
                    else
                    {
                        ObjPodcast.PodcastImages = CategoryImageThumb.ImageUrl;
                    }
                }
                
                ObjPodcast.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                ObjPodcast.PodcastAudioLink = txtPodcastAudioLink.Text;
                ObjPodcast.PodcastDescription = textarea1.Value;
                if (chkStatus.Checked)
                    ObjPodcast.ActiveStatus = 1;
                else
                    ObjPodcast.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked)
                    ObjPodcast.DisplayOnHome = 1;
                else
                    ObjPodcast.DisplayOnHome = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjPodcast.DisplayForUserOrPublic = 1;
                else
                    ObjPodcast.DisplayForUserOrPublic = 0;

                intResult = ObjPodcast.UpdatePodcastByID();
                // Only -1 counts as failure here, so zero or any other value is treated as
                // success.
                if (intResult != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/PodcastImage", FileName, Server);
                        // External image URLs are never deleted. Only a local file is removed
                        // after the new upload, and only when its name differs from the new one's.
                        if (!CategoryImageThumb.ImageUrl.Contains("https:") && System.IO.Path.GetFileName(CategoryImageThumb.ImageUrl) != FileName)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }
                    // Links are replaced as a set: all rows for this podcast are deleted, then one
                    // row is inserted for each checked box. Both helpers only log their own
                    // errors, so a failure there does not stop the redirect.
                    DeletePodcastUserTypeDataByPodcastID();
                    SavePodcastUserType(Convert.ToInt32(Request.QueryString["ID"]));
                    Session["msg"] = "Podcast Name Updated Successfully";
                    Response.Redirect("/LordeRex/podcast", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdatePodcast()", ex);
                lblError.Text = ex.Message;
            }
        }
        #endregion

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/podcast");
        }
        /// <summary>
        /// Maps the page-relative ImageUrl to a physical path and deletes the file only if it
        /// exists. Other failures show in lblError.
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
        /// Maps the extension, ignoring case: ".JPEG" and ".jpg" give ".jpg", and ".gif" and ".png"
        /// keep theirs. Anything else gives an empty string, leaving the stored name without an
        /// extension.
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
        /// Binds the repeater only when the first table has rows. With none, no checkboxes exist,
        /// so saving links nothing.
        /// </summary>
        private void BindAllUserTypeForAdmin()
        {
            UserType ObjUserType = new UserType();
            DataSet dsUserType = ObjUserType.SelectAllUserTypeForAdmin();
            if (dsUserType.Tables[0].Rows.Count > 0)
            {
                RptrUserType.DataSource = dsUserType.Tables[0];
                RptrUserType.DataBind();
                RptrUserType.Visible = true;
            }

        }
        /// <summary>
        /// For each user type linked to the podcast, scans every repeater item and ticks the one
        /// whose hidden ID matches. hdnSelectSize becomes "1" once any box is ticked. Errors are
        /// logged, not shown.
        /// </summary>
        private void FillPodcastUserTypeDataByPodcastID()
        {
            try
            {

                ObjPodcastUserType.PodcastID = Convert.ToInt32(Request.QueryString["ID"]);
                SqlReaderUserType = ObjPodcastUserType.SelectPodcastUserTypeDataByPodcastID();
                while (SqlReaderUserType.Read())
                {
                    foreach (RepeaterItem i in RptrUserType.Items)
                    {
                        HiddenField hdnUserTypeID = (HiddenField)i.FindControl("hdnUserTypeID");
                        CheckBox chkBoxUserType = (CheckBox)i.FindControl("CheckBoxUserType");
                        if (Convert.ToInt32(hdnUserTypeID.Value) == Convert.ToInt32(SqlReaderUserType["UserTypeID"].ToString()))
                        {
                            hdnSelectSize.Value = "1";
                            chkBoxUserType.Checked = true;
                        }

                    }
                }
                SqlReaderUserType.Close();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure FillPodcastUserTypeDataByPodcastID()", ex);
            }
        }
        /// <summary>
        /// Inserts one link per checked repeater item, setting both IDs on the shared object before
        /// each call. With no boxes checked, no links are saved. If a call throws, the remaining
        /// items are skipped.
        /// </summary>
        private void SavePodcastUserType(Int32 PodcastID)
        {
            try
            {

                foreach (RepeaterItem i in RptrUserType.Items)
                {
                    HiddenField hdnUserTypeID = (HiddenField)i.FindControl("hdnUserTypeID");
                    CheckBox chkBoxUserType = (CheckBox)i.FindControl("CheckBoxUserType");
                    if (chkBoxUserType.Checked)
                    {
                        ObjPodcastUserType.PodcastID = PodcastID;
                        ObjPodcastUserType.UserTypeID = Convert.ToInt32(hdnUserTypeID.Value);
                        ObjPodcastUserType.SavePodcastUserType();
                    }
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SavePodcastUserType()", ex);
            }
        }
        /// <summary>
        /// Removes every user-type link for the query-string ID. It is called before the checked
        /// set is saved again.
        /// </summary>
        private void DeletePodcastUserTypeDataByPodcastID()
        {
            try
            {

                ObjPodcastUserType.PodcastID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjPodcastUserType.DeletePodcastUserTypeDataByPodcastID();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure DeletePodcastUserTypeDataByPodcastID()", ex);
            }
        }
    }
}
