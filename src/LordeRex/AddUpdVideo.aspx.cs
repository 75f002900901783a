/*
 * Admin page that adds or edits one video and its links to user types. On first load it binds
 * every user type into a repeater of check boxes. It then either fills the form from the record
 * named by the ID query value, ticking the boxes already linked, or proposes the next display
 * order. On save the video row is written first; when that returns something other than -1, the
 * ticked links are written with the returned value as the video ID. An update instead deletes all
 * links for the ID and reinserts the ticked ones. A message in Session["msg"] then travels with
 * the redirect to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Utility;
using Component;

namespace CyleVio.LordeRex
{
    public partial class AddUpdVideo : System.Web.UI.Page
    {
        CommanFunction ObjComm = new CommanFunction();
        VideoData ObjVideo = new VideoData();
        /// <summary>
        /// Shared by the load, delete and save of links. Each call sets VideoID, and UserTypeID
        /// when saving, just before it runs.
        /// </summary>
        VideoUserType ObjVideoUserType = new VideoUserType();
        ManageException ObjEx = new ManageException();
        SqlDataReader SqlReader;
        /// <summary>
        /// Separate reader for the link rows; it is opened while filldata is still reading the
        /// video reader.
        /// </summary>
        SqlDataReader SqlReaderUserType;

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
                // Binding must come before filldata, because filldata ticks boxes inside the
                // repeater items that this call creates.
                BindAllUserTypeForAdmin();
                if (Request.QueryString["ID"] != null)
                {
                    //Edit Data
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric ID.
                    ObjVideo.VideoID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjVideo.SelectVideoByID();
                    filldata(SqlReader);
                }
                else
                {
                    // The next order is one past the current maximum: 5 gives "6", and 0 or less
                    // gives "1".
                    int intDisplayOrder = ObjVideo.SelectMaxDisplayOrder();
                    if (intDisplayOrder > 0)
                        txtDisplayOrder.Text = (intDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
                // The client check is attached on first load in both modes. A false return cancels
                // the postback.
                btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
            }
        }

        /// <summary>
        /// Copies each video row into the form and then closes the reader. With no row the fields
        /// keep their defaults and no link boxes are ticked.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtVideo.Text = SqlReader["VideoName"].ToString();
                // The view link appears only for an absolute http or https URL, and it is
                // attribute-encoded inside the href.
                if (SqlReader["VideoLink"].ToString() != "" && IsWebLink(SqlReader["VideoLink"].ToString()))
                {
                    ltrProductVideo.Text = "<a href='" + HttpUtility.HtmlAttributeEncode(SqlReader["VideoLink"].ToString()) + "' target='_blank' style='text-decoration:none;position: absolute; margin-left: 5px;color: #000;'> Click here to view</a>";
                }
                txtProductVideo.Text = SqlReader["VideoLink"].ToString();

                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;

                // This flag is compared as text, so only a stored "1" ticks the box.
                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1")
                    chkDisplayForUserOrPublic.Checked = true;
                else
                    chkDisplayForUserOrPublic.Checked = false;

                // Runs once per video row, so with the one row expected the link boxes are set
                // once.
                FillVideoUserTypeDataByVideoID();
            }

            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveVideo();
            else if (btnSave.Text == "Update")
                UpdateVideo();
        }

        private void SaveVideo()
        {
            try
            {
                ObjVideo.VideoName = txtVideo.Text;

                int res;
                // Slug: "Intro & Tour" becomes "intro-and-tour"; "&" is replaced before the regex.
                string str = Regex.Replace(txtVideo.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjVideo.VideoNameURL = str;
                // The link is stored exactly as typed. The http/https test applies only when
                // filldata displays it.
                ObjVideo.VideoLink = txtProductVideo.Text;
                ObjVideo.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjVideo.ActiveStatus = 1;
                else
                    ObjVideo.ActiveStatus = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ObjVideo.DisplayForUserOrPublic = 1;
                else
                    ObjVideo.DisplayForUserOrPublic = 0;

                ObjVideo.UpdatedBy = Convert.ToString(Session["Admin"]);
                // The returned value serves both as the success signal and as the new video's ID
                // for SaveVideoUserType.
                res = ObjVideo.SaveNewVideo();
                if (res != -1)
                {
                    // Links are written only after the video row exists.
                    SaveVideoUserType(res);
                    Session["msg"] = "Video Added Successfully";
                    Response.Redirect("/LordeRex/video", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveVideo()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateVideo()
        {
            try
            {
                ObjVideo.VideoID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjVideo.VideoName = txtVideo.Text;

                int res;
                string str = Regex.Replace(txtVideo.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjVideo.VideoNameURL = str;
                ObjVideo.VideoLink = txtProductVideo.Text;
                ObjVideo.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjVideo.ActiveStatus = 1;
                else
                    ObjVideo.ActiveStatus = 0;

                if (chkDisplayForUserOrPublic.Checked)
                    ObjVideo.DisplayForUserOrPublic = 1;
                else
                    ObjVideo.DisplayForUserOrPublic = 0;

                res = ObjVideo.UpdateVideoByID();
                if (res != -1)
                {
                    // Links are replaced rather than compared: every row for the ID is removed,
                    // then the ticked boxes are inserted. Reversing the order would delete the
                    // fresh links.
                    DeleteVideoUserTypeDataByVideoID();
                    SaveVideoUserType(Convert.ToInt32(Request.QueryString["ID"]));

                    Session["msg"] = "Video Name Updated Successfully";
                    // Passing false keeps the thread abort that Redirect would raise out of the
                    // catch below.
                    Response.Redirect("/LordeRex/video", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateVideo()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/video");
        }

        private static bool IsWebLink(string url)
        {
            Uri uri;
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Binds all user types into the repeater and makes it visible only when there is at least
        /// one. With none, the repeater stays unbound and no links can be chosen.
        /// </summary>
        private void BindAllUserTypeForAdmin()
        {
            // Fill UserType data            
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
        /// For each linked user type row, scans every repeater item and ticks the box whose hidden
        /// ID matches. hdnSelectSize becomes "1" once any box is ticked. Errors are only logged, so
        /// the boxes stay as they were.
        /// </summary>
        private void FillVideoUserTypeDataByVideoID()
        {
            try
            {
                ObjVideoUserType.VideoID = Convert.ToInt32(Request.QueryString["ID"]);
                SqlReaderUserType = ObjVideoUserType.SelectVideoUserTypeDataByVideoID();
                while (SqlReaderUserType.Read())
                {
                    foreach (RepeaterItem item in RptrUserType.Items)
                    {
                        HiddenField hdnUserTypeID = (HiddenField)item.FindControl("hdnUserTypeID");
                        CheckBox CheckBoxUserType = (CheckBox)item.FindControl("CheckBoxUserType");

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
                ObjEx.PublishError("Error in procedure FillVideoUserTypeDataByVideoID()", ex);
            }
        }

        /// <summary>
        /// Inserts one link for each ticked box, using the given video ID. An exception stops the
        /// loop at that item and is only logged, so links written earlier stay and the caller still
        /// redirects.
        /// </summary>
        private void SaveVideoUserType(int VideoID)
        {
            try
            {
                foreach (RepeaterItem item in RptrUserType.Items)
                {
                    HiddenField hdnUserTypeID = (HiddenField)item.FindControl("hdnUserTypeID");
                    CheckBox CheckBoxUserType = (CheckBox)item.FindControl("CheckBoxUserType");

                    if (CheckBoxUserType.Checked)
                    {
                        ObjVideoUserType.VideoID = VideoID;
                        ObjVideoUserType.UserTypeID = Convert.ToInt32(hdnUserTypeID.Value);
                        ObjVideoUserType.SaveVideoUserType();
                    }
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveVideoUserType()", ex);
            }
        }

        /// <summary>
        /// Removes every link for the ID in the query string. A failure is logged only, and the
        /// reinsert that follows still runs.
        /// </summary>
        private void DeleteVideoUserTypeDataByVideoID()
        {
            try
            {
                ObjVideoUserType.VideoID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjVideoUserType.DeleteVideoUserTypeDataByVideoID();
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure DeleteVideoUserTypeDataByVideoID()", ex);
            }
        }
    }
}
