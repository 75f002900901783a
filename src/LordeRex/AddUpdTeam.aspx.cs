/*
 * Adds or edits a team member, including an optional image stored under ../GalveNex/TeamImage. On
 * first load, an ID in the query string switches the page to update mode, and filldata loads the
 * row and shows the current image in CategoryImageThumb. Otherwise the display order is prefilled.
 * On postback, SaveTeam or UpdateTeam fills the shared ObjTeam, derives a URL slug from the name,
 * and builds the image file name from that slug and getContentType. The file is written only after
 * the database call reports no duplicate. On update, the old file is removed through DelImg when
 * its name differs.
 */
namespace CyleVio.LordeRex
{
    using System;
    using System.Web;
    using Component;
    using System.Web.UI;
    using Utility;
    using System.Data.SqlClient;
    using System.IO;
    using System.Web.UI.WebControls;
    using System.Text.RegularExpressions;
    public partial class AddUpdTeam : System.Web.UI.Page
    {
        #region Global Variables
        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm =new CommanFunction();
        TeamData ObjTeam = new TeamData();
        SqlDataReader SqlReader;
        #endregion

        #region Page Load
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // The session message is shown on this request only and then cleared.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!(IsPostBack))
            {
                // The caption set here is what btnSave_Click later reads to choose update over
                // insert.
                if (Request.QueryString["ID"] != null)
                {
                    
                    btnSave.Text = "Update";
                    // A non-numeric id
                    // throws before the form loads.
                    ObjTeam.TeamID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjTeam.SelectTeamByID();
                    filldata(SqlReader);
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // For example, a max of 12 prefills 13, and a max of 0 or less prefills 1.
                    int max = ObjTeam.SelectMaxDisplayOrder();
                    if (max > 0)
                        txtDisplayOrder.Text = (max + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }
        #endregion

        #region User Defind Function
        /// <summary>
        /// The thumbnail URL set here is read back by UpdateTeam to recover the current file name,
        /// so it keeps the folder-plus-file form. When TeamImages is empty, the thumbnail is left
        /// as it is.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtTeam.Text = SqlReader["TeamName"].ToString();
                if (SqlReader["TeamImages"].ToString() != "")
                {
                    CategoryImageThumb.ImageUrl = "../GalveNex/TeamImage/" + SqlReader["TeamImages"].ToString();
                    CategoryImageThumb.Visible = true;
                }
                // Setting SelectedValue to a team type that is not among the list's items throws.
                DdTeamType.SelectedValue = SqlReader["TeamType"].ToString();
                txtTeamLinkedInLink.Text = SqlReader["TeamLinkedInLink"].ToString();
                txtTeamTwitterLink.Text = SqlReader["TeamTwitterLink"].ToString();
                txtTeamMessage.Text = SqlReader["TeamMessage"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                // Any ActiveStatus or DisplayOnHome value other than 1 clears the matching box.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
                if (Convert.ToInt16(SqlReader["DisplayOnHome"]) == 1)
                    chkDisplayOnHome.Checked = true;
                else
                    chkDisplayOnHome.Checked = false;
            }
            SqlReader.Close();
        }
        /// <summary>
        /// Inserts a new team member. The image name is computed before the insert, but the file
        /// itself is written only after the insert returns something other than -1.
        /// </summary>
        private void SaveTeam()
        {
            string CImg = "";
            try
            {
                ObjTeam.TeamName = txtTeam.Text;
                // The slug strips symbols into hyphens. For example, "Mary-Ann O'Neil" becomes
                // "Mary Ann O Neil" after the replace, and then "mary-ann-o-neil".
                string tempSAN = Regex.Replace(txtTeam.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                tempSAN = tempSAN.ToLower();
                tempSAN = tempSAN.Replace(" ", "-");
                ObjTeam.TeamNameURL = tempSAN;
                if (txtCategoryImage.Value != "")
                {
                    // The image name is the slug, a fixed suffix and a normalized extension. For
                    // example, "Mary-Ann O'Neil" with photo.JPEG gives
                    // "mary-ann-o-neil-Sample-Org.jpg". An extension other than jpg, jpeg, gif or
                    // png adds nothing to the name.
                    CImg = tempSAN + "-Sample-Org";
                    CImg = CImg + getContentType(txtCategoryImage.Value);
                    ObjTeam.TeamImages = CImg;
                }
                else
                    ObjTeam.TeamImages = "";
                ObjTeam.TeamType = DdTeamType.SelectedValue;
                ObjTeam.TeamLinkedInLink = txtTeamLinkedInLink.Text;
                ObjTeam.TeamTwitterLink = txtTeamTwitterLink.Text;
                ObjTeam.TeamMessage = txtTeamMessage.Text;
                // Display order goes through Int16, so text out of range or not numeric throws
                // into the catch.
                ObjTeam.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjTeam.ActiveStatus = 1;
                else
                    ObjTeam.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked)
                    ObjTeam.DisplayOnHome = 1;
                else
                    ObjTeam.DisplayOnHome = 0;
                ObjTeam.UpdatedBy = Convert.ToString(Session["Admin"]);
                int retValue = ObjTeam.SaveNewTeam();
                if (retValue != -1)
                {
                    // Uploading only after a successful insert means a duplicate name writes no
                    // file.
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/TeamImage", CImg, Server);
                    }
                    Session["msg"] = "Team Added Successfully";
                    Response.Redirect("/LordeRex/team", false);

                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }

            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveTeam()", ex);
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Without a new upload, the stored image name is recovered from the thumbnail URL, so an
        /// existing image is kept. If no image was loaded, that URL is empty and TeamImages becomes
        /// empty.
        /// </summary>
        private void UpdateTeam()
        {
            string CImg = "";
            try
            {
                // The id is read again from the query string on this postback. A missing value
                // converts to 0.
                ObjTeam.TeamID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjTeam.TeamName = txtTeam.Text;
                string tempSAN = Regex.Replace(txtTeam.Text.Replace("&", "and"), @"[^a-zA-Z0-9_]+", " ").Trim();
                tempSAN = tempSAN.ToLower();
                tempSAN = tempSAN.Replace(" ", "-");
                ObjTeam.TeamNameURL = tempSAN;
                if (txtCategoryImage.Value != "")
                {
                    CImg = tempSAN + "-Sample-Org";
                    CImg = CImg + getContentType(txtCategoryImage.Value);
                    ObjTeam.TeamImages = CImg;
                }
                else
                {
                    // Path.GetFileName keeps only the last segment, so
                    // "../GalveNex/TeamImage/x.png" becomes "x.png".
                    CImg = Path.GetFileName(CategoryImageThumb.ImageUrl);
                    ObjTeam.TeamImages = CImg;
                }

                ObjTeam.TeamType = DdTeamType.SelectedValue;
                ObjTeam.TeamLinkedInLink = txtTeamLinkedInLink.Text;
                ObjTeam.TeamTwitterLink = txtTeamTwitterLink.Text;
                ObjTeam.TeamMessage = txtTeamMessage.Text;
                ObjTeam.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjTeam.ActiveStatus = 1;
                else
                    ObjTeam.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked)
                    ObjTeam.DisplayOnHome = 1;
                else
                    ObjTeam.DisplayOnHome = 0;
                int retValue = ObjTeam.UpdateTeamByID();
                if (retValue != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        // The new file is uploaded before the previous one is removed. Because the
                        // name is derived from the slug, an unchanged name and extension targets
                        // the same file name, which is then kept.
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/TeamImage", CImg, Server);

                        // Only the bare file names are compared. For example, an old
                        // "...-Sample-Org.png" and a new "...-Sample-Org.jpg" differ, so the old
                        // file is deleted by its relative URL.
                        if (Path.GetFileName(CategoryImageThumb.ImageUrl) != CImg)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }
                    Session["msg"] = "Team Name Updated Successfully";
                    Response.Redirect("/LordeRex/team", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateTeam()", ex);
                lblError.Text = ex.Message;
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// The button caption chooses insert or update. Any other caption does nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveTeam();
            else if (btnSave.Text == "Update")
                UpdateTeam();

        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/team");
        }
        #endregion

        #region Delete Old Image

        /// <summary>
        /// A delete failure is shown in lblError and not rethrown. Since the success path redirects
        /// straight after, the message is not seen there. The relative image URL is mapped to the
        /// server path.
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

        #region Getting the Image Type in a string
        /// <summary>
        /// Returns the normalized extension with its dot. .jpg and .jpeg both give .jpg, and .gif
        /// and .png map to themselves, in any letter case. Anything else, including a path with no
        /// extension, gives an empty string.
        /// </summary>
        private string getContentType(string strPath)
        {
            string strType = System.IO.Path.GetExtension(strPath);
            string imgType = "";
            if (strType.ToLower().Equals(".jpg"))
                imgType = ".jpg";
            else if (strType.ToLower().Equals(".jpeg"))
                imgType = ".jpg";
            else if (strType.ToLower().Equals(".gif"))
                imgType = ".gif";
            else if (strType.ToLower().Equals(".png"))
                imgType = ".png";
            return imgType;
        }
        #endregion
    }
}
