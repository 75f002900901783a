/*
 * An admin form creates or edits a banner record with its type, title, main and mobile images,
 * short text, link, display order and active flag. Page_Load turns away requests with no admin
 * session. When BannerID is in the query string, it switches btnSave to Update and fills the
 * controls from the stored row. btnSave_Click picks SaveNewBanner or UpdateBannerByBannerID by the
 * button text. Both build image names from the title and write the record through the shared
 * banner component. Only on a return of 1 do they upload files, delete replaced ones and redirect
 * to the banner list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;

namespace CyleVio.LordeRex
{
    public class AddUpdBannerIamges : System.Web.UI.Page
    {
        #region Create Object
        Utility.ManageException ObjEx = new Utility.ManageException();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        Component.BannerData ObjBannerData = new Component.BannerData();       
        SqlDataReader SqlReader;
        #endregion

        #region Controls
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DdBannerType;
        protected TextBox txtBannerTitle;
        protected System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;
        protected Literal LtrBannerSize;
        protected Image Image1;
        protected System.Web.UI.HtmlControls.HtmlInputFile ThumbImg2;
        protected Image Image2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl pnlRightnotOpen;
        protected TextBox txtBannerSmallDecription;
        protected TextBox txtBannerLink;
        protected TextBox txtDisplayOrder;
        protected CheckBox chkStatus;
        protected Button btnSave;
        protected Button btnBack;
        protected Footer Footer1;
        #endregion

        #region Page Load Event

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Admin"] == null)
            {
                // Redirect with one argument ends the response here, so a request with no admin
                // session goes no further.
                Response.Redirect("/LordeRex/login");
            }
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // With no BannerID the form is for a new banner: the button keeps its text and
                // gets the pagecheck client check.
                if (Request.QueryString["BannerID"] != null)
                {
                    btnSave.Text = "Update";
                    // BannerID must be numeric, or the conversion throws here.
                    ObjBannerData.BannerID = Convert.ToInt32(Request.QueryString["BannerID"]);
                    SqlReader = ObjBannerData.SelectBannerDataByBannerID();
                    filldata(SqlReader);
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");
                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }
            // The change handlers on both file inputs are set on every request, postbacks
            // included.
            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadS(this);");
            ThumbImg2.Attributes.Add("onchange", "return validateFileUploadL(this);");
           
        }
        #endregion

        #region Function

        //fill data for update
        private void filldata(SqlDataReader SqlReader)
        {
            // Each banner row read overwrites the controls, so the last row read is what shows.
            // The reader is closed and disposed after the loop.
            while (SqlReader.Read())
            {
                DdBannerType.SelectedValue = SqlReader["BannerType"].ToString();
                // Only the "Main Banner For Home" type shows the 1366 X 600 size text and the
                // pnlRightnotOpen panel. Every other type shows 370 X 376 and hides the panel.
                // This follows the stored type only on this first load.
                if (DdBannerType.SelectedValue == "Main Banner For Home")
                {
                    LtrBannerSize.Text = "1366 X 600";
                    pnlRightnotOpen.Visible = true;
                }
                else
                {
                    LtrBannerSize.Text = "370 X 376";
                    pnlRightnotOpen.Visible = false;
                }
                txtBannerTitle.Text = SqlReader["BannerTitle"].ToString();
                // Stored image values are bare file names and are always shown from the banner
                // image folder. An empty value leaves the preview hidden and its URL empty.
                if (SqlReader["BannerImage"].ToString() != "")
                {
                    Image1.ImageUrl = "../GalveNex/BannerImages/" + SqlReader["BannerImage"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["BannerImage1"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/BannerImages/" + SqlReader["BannerImage1"].ToString();
                    Image2.Visible = true;
                }

                txtBannerSmallDecription.Text = SqlReader["BannerSmallDecription"].ToString();
                txtBannerLink.Text = SqlReader["BannerLink"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                if (SqlReader["ActiveStatus"].ToString() == "1")
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }
            SqlReader.Close();
            SqlReader.Dispose();
        }

        //save and update
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveNewBanner();
            if (btnSave.Text == "Update")
                UpdateBannerByBannerID();
        }

        /// <summary>
        /// Image names come from the title slug. For example, title "Summer Sale!" gives
        /// "summer-sale", so a JPEG main image is saved as "summer-sale-banner.jpg" and a PNG
        /// mobile image as "summer-sale-banner-M.png".
        /// </summary>
        private void SaveNewBanner()
        {
            string BannerImgName = "";
            string MobileBannerImgName = "";

            try
            {
                ObjBannerData.BannerType = DdBannerType.SelectedValue;
                ObjBannerData.BannerTitle = txtBannerTitle.Text;
                int ReturnVal;

                // Nothing else is added to the title, so banners with the same title get the same
                // image file names.
                string TitleURL = System.Text.RegularExpressions.Regex.Replace(txtBannerTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                TitleURL = TitleURL.ToLower();
                TitleURL = TitleURL.Replace(" ", "-");

                if (ThumbImg1.Value != "")
                {
                    BannerImgName = TitleURL + "-banner";
                    BannerImgName += getContentType(ThumbImg1.Value);
                    ObjBannerData.BannerImage = BannerImgName;
                }
                else
                    ObjBannerData.BannerImage = "";

                if (ThumbImg2.Value != "")
                {
                    MobileBannerImgName = TitleURL + "-banner-M";
                    MobileBannerImgName += getContentType(ThumbImg2.Value);
                    ObjBannerData.BannerImage1 = MobileBannerImgName;
                }
                else
                    ObjBannerData.BannerImage1 = "";
                ObjBannerData.BannerSmallDecription = txtBannerSmallDecription.Text;
                ObjBannerData.BannerLink = txtBannerLink.Text;
                // Display order must parse as Int16. Empty or non-numeric text throws, and the
                // catch below logs it and shows the message.
                ObjBannerData.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjBannerData.ActiveStatus = 1;
                else
                    ObjBannerData.ActiveStatus = 0;

                ObjBannerData.UpdatedBy = Convert.ToString(Session["Admin"]);

                ReturnVal = ObjBannerData.SaveNewBanner();
                // A return of 1 means saved, -1 means an error, and any other value is shown as a
                // duplicate title. Files are uploaded only after a successful save.
                if (ReturnVal == 1)
                {
                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BannerImages", BannerImgName, Server);
                    if (ThumbImg2.Value != "")
                        ObjComm.fileUpLoad(ThumbImg2, "../GalveNex/BannerImages", MobileBannerImgName, Server);

                    Session["msg"] = "Record Added Successfully";
                    Response.Redirect("/LordeRex/banner-images", false);
                }
                else if (ReturnVal != -1)
                    lblError.Text = "Banner title already exists in the data";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveNewBanner()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Updates the banner named by BannerID. It keeps the stored image names when no new file
        /// is chosen and deletes a replaced file only when its name changed.
        /// </summary>
        private void UpdateBannerByBannerID()
        {
            int ReturnVal;
            string BannerImgName = "";
            string MobileBannerImgName = "";
            try
            {
                ObjBannerData.BannerID = Convert.ToInt32(Request.QueryString["BannerID"].ToString());
                ObjBannerData.BannerType = DdBannerType.SelectedValue;
                ObjBannerData.BannerTitle = txtBannerTitle.Text;

                string TitleURL = System.Text.RegularExpressions.Regex.Replace(txtBannerTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                TitleURL = TitleURL.ToLower();
                TitleURL = TitleURL.Replace(" ", "-");

                if (ThumbImg1.Value != "")
                {
                    BannerImgName = TitleURL + "-banner";
                    BannerImgName += getContentType(ThumbImg1.Value);
                    ObjBannerData.BannerImage = BannerImgName;
                }
                else
                {
                    // Strips the "../GalveNex/BannerImages/" prefix added by filldata, so only the
                    // file name is stored again.
                    BannerImgName = System.IO.Path.GetFileName(Image1.ImageUrl);
                    ObjBannerData.BannerImage = BannerImgName;
                }

                if (ThumbImg2.Value != "")
                {
                    MobileBannerImgName = TitleURL + "-banner-M";
                    MobileBannerImgName += getContentType(ThumbImg2.Value);
                    ObjBannerData.BannerImage1 = MobileBannerImgName;
                }
                else
                {
                    // With no stored mobile image, Image2.ImageUrl is empty and GetFileName
                    // returns an empty string, so the column stays empty.
                    MobileBannerImgName = System.IO.Path.GetFileName(Image2.ImageUrl);
                    ObjBannerData.BannerImage1 = MobileBannerImgName;
                }

                ObjBannerData.BannerSmallDecription = txtBannerSmallDecription.Text;
                ObjBannerData.BannerLink = txtBannerLink.Text;
                ObjBannerData.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjBannerData.ActiveStatus = 1;
                else
                    ObjBannerData.ActiveStatus = 0;

                ObjBannerData.UpdatedBy = Convert.ToString(Session["Admin"]);
                ReturnVal = ObjBannerData.UpdateBannerByBannerID();
                if (ReturnVal == 1)
                {
                    // The old file is deleted only after the new upload, and only when its name
                    // differs from the new one's.
                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/BannerImages", BannerImgName, Server);
                        // For example, replacing "summer-sale-banner.png" with a JPEG deletes the
                        // old PNG. A new JPEG for "summer-sale-banner.jpg" keeps that name, so
                        // nothing is deleted.
                        if (Path.GetFileName(Image1.ImageUrl) != BannerImgName)
                            DelImg(Image1.ImageUrl);
                    }
                    if (ThumbImg2.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg2, "../GalveNex/BannerImages", MobileBannerImgName, Server);
                        if (Path.GetFileName(Image2.ImageUrl) != MobileBannerImgName)
                            DelImg(Image2.ImageUrl);
                    }

                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/banner-images", false);
                }
                else if (ReturnVal != -1)
                    lblError.Text = "Banner title already exists in the data";
                else
                    lblError.Text = "An error occured !! Please try after some time.";
                // The component is set to null after the update and is not used again in this
                // request.
                ObjBannerData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateData()", ex);
                lblError.Text = ex.Message;
            }

        }

        /// <summary>
        /// Uses the same extension mapping as the paper page: ".jpeg" becomes ".jpg", ".jpg",
        /// ".gif" and ".png" are kept, and any other extension gives an empty suffix.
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

        private void DelImg(string Path)
        {
            try
            {
                // File.Delete raises no error for a missing file. Other failures are shown in
                // lblError, and the caller goes on.
                System.IO.File.Delete(Server.MapPath(Path));
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Back Button Event
        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/banner-images");
        }

        #endregion
    }
}
