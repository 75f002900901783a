/*
 * Runs the admin form that adds or edits a client logo record: name, URL slug, one logo image,
 * description, display order and two flags. Page_Load requires an admin session. On first load it
 * either loads the record for the ID query value and switches the button to "Update", or proposes
 * the next display order. btnSave_Click then picks SaveClientLogo or UpdateClientLogo from that
 * button text. Both derive the stored slug from the name and fill the shared ObjClientLogo before
 * calling its data method; unless that returns -1, they write any uploaded logo and redirect to
 * the client list with a one-time Session message.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdClientLogo : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm = new CommanFunction();
        /// <summary>
        /// Shared by every handler: Page_Load reads through it, and the save and update methods
        /// fill its properties before calling it.
        /// </summary>
        Component.ClientLogo ObjClientLogo = new Component.ClientLogo();

        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Shows and clears the message left in Session by the redirect after a save, so it
            // appears only once.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                if (Request.QueryString["ID"] != null)
                {
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric ID; this runs
                    // outside any try block.
                    ObjClientLogo.ClientLogoID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjClientLogo.SelectClientLogoByID();
                    filldata(SqlReader);
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    // Proposes the next free position: a maximum of 4 gives 5, and 0 or less gives
                    // 1.
                    int maxDisplayOrder = ObjClientLogo.SelectMaxDisplayOrder();
                    if (maxDisplayOrder > 0) txtDisplayOrder.Text = ((maxDisplayOrder) + 1).ToString();
                    else txtDisplayOrder.Text = "1";
                    // The OnClick script runs before the postback, and a false return from the
                    // check stops the submit.
                    btnSave.Attributes.Add("OnClick", "javascript:return pagecheck();");
                }
            }
        }
        /// <summary>
        /// Fills the controls from the reader; with several rows the last one wins, and the reader
        /// is closed after the loop.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtClientLogo.Text = SqlReader["ClientLogoName"].ToString();
                if (SqlReader["ClientLogoImages"].ToString() != "")
                {
                    // Only the file name is stored; the folder prefix is added for display, and
                    // UpdateClientLogo strips it again with Path.GetFileName.
                    CategoryImageThumb.ImageUrl = "../GalveNex/ClientLogoImage/" + SqlReader["ClientLogoImages"].ToString();
                    CategoryImageThumb.Visible = true;
                }
                textarea1.Value = SqlReader["ClientDescriptions"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                // Convert.ToInt16 throws on a NULL (DBNull) flag column; only 1 checks the box,
                // and any other number clears it.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1) chkStatus.Checked = true;
                else chkStatus.Checked = false;
                if (Convert.ToInt16(SqlReader["DisplayOnHome"]) == 1) chkDisplayOnHome.Checked = true;
                else chkDisplayOnHome.Checked = false;
            }
            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button text, set in Page_Load and kept across postbacks, selects the path; any
            // other text does nothing.
            if (btnSave.Text == "Save") SaveClientLogo();
            else if (btnSave.Text == "Update") UpdateClientLogo();
        }

        private void SaveClientLogo()
        {
            string ImageName = "";
            try
            {
                ObjClientLogo.ClientLogoName = txtClientLogo.Text;
                int ret;
                // Builds the URL slug: "&" becomes "and", then runs of characters outside letters,
                // digits and underscore become one space, then the result is trimmed, lowercased
                // and spaces become hyphens. For example "Acme & Co." becomes "acme-and-co".
                string strTitle = Regex.Replace(txtClientLogo.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjClientLogo.ClientLogoNameURL = strTitle;
                if (txtCategoryImage.Value != "")
                {
                    // The image file name is the slug plus a fixed suffix and the normalized
                    // extension, so "Acme Co" with a .JPEG upload is stored as
                    // "acme-co-JalreTra.jpg".
                    ImageName = strTitle + "-JalreTra";
                    ImageName += getContentType(txtCategoryImage.Value);
                    ObjClientLogo.ClientLogoImages = ImageName;
                }
                else ObjClientLogo.ClientLogoImages = "";
                ObjClientLogo.ClientDescriptions = textarea1.Value;
                // Convert.ToInt16 accepts only -32768 to 32767; empty, non-numeric or larger text
                // throws and is reported by the catch.
                ObjClientLogo.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked) ObjClientLogo.ActiveStatus = 1;
                else ObjClientLogo.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked) ObjClientLogo.DisplayOnHome = 1;
                else ObjClientLogo.DisplayOnHome = 0;

                ObjClientLogo.UpdatedBy = Convert.ToString(Session["Admin"]);
                ret = ObjClientLogo.SaveNewClientLogo();
                // Only -1 is treated as a duplicate; any other result counts as saved, and only
                // then is the logo file written.
                if (ret != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/ClientLogoImage", ImageName, Server);
                    }
                    Session["msg"] = "Client Added Successfully";
                    // The false argument lets the request complete instead of aborting the thread
                    // inside this try block.
                    Response.Redirect("/LordeRex/client", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveClientLogo()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Mirrors SaveClientLogo for the record named in the ID query value; with no new upload,
        /// the image name comes from the thumbnail URL loaded by filldata, or is empty when there
        /// was none.
        /// </summary>
        private void UpdateClientLogo()
        {
            string ImageName = "";
            try
            {
                ObjClientLogo.ClientLogoID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjClientLogo.ClientLogoName = txtClientLogo.Text;
                int ret;
                string strTitle = Regex.Replace(txtClientLogo.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strTitle = strTitle.ToLower();
                strTitle = strTitle.Replace(" ", "-");
                ObjClientLogo.ClientLogoNameURL = strTitle;
                if (txtCategoryImage.Value != "")
                {
                    ImageName = strTitle + "-JalreTra";
                    ImageName += getContentType(txtCategoryImage.Value);
                    ObjClientLogo.ClientLogoImages = ImageName;
                }
                else
                {
                    ImageName = Path.GetFileName(CategoryImageThumb.ImageUrl);
                    ObjClientLogo.ClientLogoImages = ImageName;
                }
                ObjClientLogo.ClientDescriptions = textarea1.Value;
                ObjClientLogo.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked) ObjClientLogo.ActiveStatus = 1;
                else ObjClientLogo.ActiveStatus = 0;
                if (chkDisplayOnHome.Checked) ObjClientLogo.DisplayOnHome = 1;
                else ObjClientLogo.DisplayOnHome = 0;
                ret = ObjClientLogo.UpdateClientLogoByID();
                // Same result rule as saving: anything but -1 is a success.
                if (ret != -1)
                {
                    if (txtCategoryImage.Value != "")
                    {
                        // The new file is saved before the old one is deleted. When the slug and
                        // extension are unchanged both names are the same file, which is kept.
                        ObjComm.fileUpLoad(txtCategoryImage, "../GalveNex/ClientLogoImage", ImageName, Server);
                        if (Path.GetFileName(CategoryImageThumb.ImageUrl) != ImageName)
                            DelImg(CategoryImageThumb.ImageUrl);
                    }
                    Session["msg"] = "Client Name Updated Successfully";
                    Response.Redirect("/LordeRex/client", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateClientLogo()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/client");
        }
        /// <summary>
        /// Inside this method Path is the string parameter and hides System.IO.Path.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                // The path passed in is the relative image URL, mapped to the server path; any
                // failure is only shown in lblError.
                File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Normalizes the upload's extension, ignoring case: .jpeg becomes .jpg, while .gif and
        /// .png stay. Any other extension yields an empty string, so the logo is saved with no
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
    }
}
