/*
 * Admin form that adds or edits one workshop record, with up to four uploaded files: a small
 * image, a large image, a table-of-contents document and a brochure. An ID in the query string
 * puts the page in update mode: filldata loads the stored row into the controls, and the button
 * text becomes "Update". That text then decides which save path btnSave_Click takes. Both paths
 * copy control values into the shared ObjWorkshopData object, call its save or update method, and
 * write files to the workshop folder only after that call returns 1. On success a message is put
 * in Session["msg"], and Page_Load shows it after the redirect.
 */
using System;
using Component;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Utility;
using System.IO;
using System.Text.RegularExpressions;

namespace CyleVio.LordeRex
{
    public partial class AddUpdWorkshopData : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the reader opened in Page_Load until filldata reads and closes it.
        /// </summary>
        SqlDataReader SqlReader;
        ManageException ObjEx = new ManageException();
        CommanFunction ObjComm = new CommanFunction();
        WorkshopCategory ObjWorkshopCategory = new WorkshopCategory();
        /// <summary>
        /// Shared parameter object: each save path sets its properties one by one and then calls a
        /// method that reads them.
        /// </summary>
        WorkshopData ObjWorkshopData = new WorkshopData();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included. Response.Redirect with one argument ends
            // the response, so nothing below runs without an admin session.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // Shows, then clears, a message set before a redirect to this page, so it appears only
            // on the next load.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // Must run before filldata, because setting SelectedValue to a category that is
                // not in the list throws.
                BindDdWorkshopCategory();
                if (Request.QueryString["ID"] != null)
                {
                    // From here on the button text keeps the mode across postbacks through view
                    // state. btnSave_Click and txtTitle_TextChanged both branch on it.
                    btnSave.Text = "Update";
                    // The ID must parse as an integer, or Convert.ToInt32
                    // throws.
                    ObjWorkshopData.WorkshopID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjWorkshopData.SelectWorkshopDataByWorkshopID();
                    filldata(SqlReader);
                    // Update mode gets a different client-side check than add mode. Both return
                    // the script's result, so a false result stops the postback.
                    btnSave.Attributes.Add("OnClick", "return pagecheck1();");

                }
                else
                {
                    btnSave.Attributes.Add("OnClick", "return pagecheck();");
                }
            }

            ThumbImg1.Attributes.Add("onchange", "return validateFileUploadT(this);");
            LargeImg1.Attributes.Add("onchange", "return validateFileUploadL(this);");

        }

        //Bind Dropdown for Workshop Category
        private void BindDdWorkshopCategory()
        {
            ObjWorkshopCategory.SelectAllWorkshopCategoryForDD(DdWorkshopCategory, "WorkshopCategoryName", "WorkshopCategoryID");
            // The placeholder is inserted after binding, so it sits at index 0 with value "0". If
            // nothing is chosen, Convert.ToInt32 in the save paths turns that into category 0.
            DdWorkshopCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        /// <summary>
        /// Copies the row for the ID into the controls. If the ID matches no row, the loop never
        /// runs and the form stays empty but still in update mode. The reader is closed here, so it
        /// cannot be used afterwards.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                DdWorkshopCategory.SelectedValue = SqlReader["WorkshopCategoryID"].ToString();
                txtWorkshopTitle.Text = SqlReader["WorkshopTitle"].ToString();
                txtTitleURL.Text = SqlReader["WorkshopTitleURL"].ToString();
                txtThirdPartyLink.Text = SqlReader["ThirdPartyLink"].ToString();
                // Only a non-empty stored name sets a preview URL and makes it visible.
                // UpdateWorkshopData later reads the Image1 and Image2 URLs to find which files
                // already exist.
                if (SqlReader["SmallImg"].ToString() != "")
                {
                    Image1.ImageUrl = "../GalveNex/WorkshopImage/" + SqlReader["SmallImg"].ToString();
                    Image1.Visible = true;
                }
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    Image2.ImageUrl = "../GalveNex/WorkshopImage/" + SqlReader["LargeImg"].ToString();
                    Image2.Visible = true;
                }

                // lblDoc keeps the bare stored file name, which UpdateWorkshopData reuses and
                // compares against. The literal adds a link that opens the file in a new tab.
                if (SqlReader["WorkshopTableOfContents"].ToString() != "")
                {
                    lblDoc.Text = SqlReader["WorkshopTableOfContents"].ToString();
                    PnlImage10.Visible = true;
                    ltrDodumentView.Text = "<a href='../GalveNex/WorkshopImage/" + SqlReader["WorkshopTableOfContents"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";
                }
                if (SqlReader["WorkshopBrochure"].ToString() != "")
                {
                    lblDoc1.Text = SqlReader["WorkshopBrochure"].ToString();
                    PnlImage101.Visible = true;
                    ltrDodumentView1.Text = "<a href='../GalveNex/WorkshopImage/" + SqlReader["WorkshopBrochure"].ToString() + "' target='_blank' Class='btn btn-default' style='text-decoration:none;position: absolute; margin-left: 5px;'>View</a>";
                }
                txtWorkshopPrice.Text = SqlReader["WorkshopPrice"].ToString();
                txtWorkshopPriceForMember.Text = SqlReader["WorkshopPriceForMember"].ToString();
                txtWorkshopSmallDesc.Text = SqlReader["SmallDescription"].ToString();
                textarea1.Value = SqlReader["Descriptions"].ToString();
                txtMetaTitle.Text = SqlReader["MetaTitle"].ToString();
                txtMetaKeywords.Text = SqlReader["MetaKeywords"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaDescriptions.Text = SqlReader["MetaDescriptions"].ToString();
                txtMetaSchema.Text = SqlReader["MetaSchema"].ToString();
                // The flag is compared as text, so only a value that prints as "1" ticks the box;
                // any other value clears it.
                if (SqlReader["ActiveStatus"].ToString() == "1")
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
                if (SqlReader["DisplayForUserOrPublic"].ToString() == "1")
                    chkDisplayForUserOrPublic.Checked = true;
                else
                    chkDisplayForUserOrPublic.Checked = false;
            }
            SqlReader.Close();
            SqlReader.Dispose();
        }

        protected void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // The URL slug is regenerated from the title only in add mode; in update mode the slug
            // is left as it is. Example: "C# & .NET Basics" becomes "C# and .NET Basics". Runs of
            // other characters collapse to spaces, giving "C and NET Basics". Lower case and
            // hyphens then give "c-and-net-basics".
            if (btnSave.Text == "Save")
            {
                string strName = Regex.Replace(txtWorkshopTitle.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                strName = strName.ToLower();
                strName = strName.Replace(" ", "-");
                txtTitleURL.Text = strName;
             }
        }

        //Event Fire on Save/Update Button
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // One branch runs, chosen by the button text set in Page_Load; neither save method
            // changes that text.
            if (btnSave.Text == "Save")
                SaveWorkshopData();
            if (btnSave.Text == "Update")
                UpdateWorkshopData();
        }

        //Save New Workshop
        private void SaveWorkshopData()
        {
            // These hold the generated file names, so the uploads after a successful insert use
            // the same names that were stored.
            string SmallImg = "";
            string LargeImg = "";
            string WorkshopTableOfContents = "";
            string WorkshopBrochure = "";

            try
            {
                ObjWorkshopData.WorkshopCategoryID = Convert.ToInt32(DdWorkshopCategory.SelectedValue);
                ObjWorkshopData.WorkshopTitle = txtWorkshopTitle.Text;
                int Status;
                // Base name for uploaded files, built from the title plus the category ID rather
                // than from the URL slug. For title "Data Lab" and category 7 it gives
                // "data-lab7", so files become "data-lab7.jpg", "data-lab7-l.png",
                // "data-lab7-table-of-contents.pdf" and so on.
                string strName = Regex.Replace(txtWorkshopTitle.Text.Replace("&", "and") + DdWorkshopCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                strName = strName.ToLower();
                strName = strName.Replace(" ", "-");
                // The stored slug is taken straight from the text box, whether typed or generated.
                ObjWorkshopData.WorkshopTitleURL = txtTitleURL.Text;
                // An empty file input means no file was picked. The stored name is then "", and no
                // upload happens for it.
                if (ThumbImg1.Value != "")
                {
                    SmallImg = strName;
                    SmallImg = SmallImg + getContentType(ThumbImg1.Value);
                    ObjWorkshopData.SmallImg = SmallImg;
                }
                else
                    ObjWorkshopData.SmallImg = "";
                if (LargeImg1.Value != "")
                {
                    LargeImg = strName + "-l";
                    LargeImg = LargeImg + getContentType(LargeImg1.Value);
                    ObjWorkshopData.LargeImg = LargeImg;
                }
                else
                    ObjWorkshopData.LargeImg = "";

                if (Dodument.Value != "")
                {
                    WorkshopTableOfContents = strName + "-table-of-contents";
                    WorkshopTableOfContents = WorkshopTableOfContents + getContentType(Dodument.Value);
                    ObjWorkshopData.WorkshopTableOfContents = WorkshopTableOfContents;
                }
                else
                    ObjWorkshopData.WorkshopTableOfContents = "";
                if (Dodument1.Value != "")
                {
                    WorkshopBrochure = strName + "-brochure";
                    WorkshopBrochure = WorkshopBrochure + getContentType(Dodument1.Value);
                    ObjWorkshopData.WorkshopBrochure = WorkshopBrochure;
                }
                else
                    ObjWorkshopData.WorkshopBrochure = "";
                ObjWorkshopData.ThirdPartyLink = txtThirdPartyLink.Text;
                // Both prices must be whole numbers. Empty or non-numeric text throws
                // FormatException, which is logged and shown below.
                ObjWorkshopData.WorkshopPrice = Convert.ToInt32(txtWorkshopPrice.Text);
                ObjWorkshopData.WorkshopPriceForMember = Convert.ToInt32(txtWorkshopPriceForMember.Text);
                ObjWorkshopData.SmallDescription = txtWorkshopSmallDesc.Text;
                ObjWorkshopData.Descriptions = textarea1.Value;
                ObjWorkshopData.MetaTitle = txtMetaTitle.Text;
                ObjWorkshopData.MetaKeywords = txtMetaKeywords.Text;
                ObjWorkshopData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjWorkshopData.MetaSchema = txtMetaSchema.Text;
                // Checkboxes become 1 or 0 flags, the same values filldata tests for.
                if (chkStatus.Checked)
                    ObjWorkshopData.ActiveStatus = 1;
                else
                    ObjWorkshopData.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjWorkshopData.DisplayForUserOrPublic = 1;
                else
                    ObjWorkshopData.DisplayForUserOrPublic = 0;
                ObjWorkshopData.UpdatedBy = Convert.ToString(Session["Admin"]);
                // 1 means inserted and -1 means failure. Any other value is treated as a duplicate
                // title within the category.
                Status = ObjWorkshopData.SaveNewWorkshopData();
                if (Status == 1)
                {
                    // Files are written only after the row exists, so a rejected insert leaves no
                    // files behind.
                    if (Dodument.Value != "")
                        ObjComm.fileUpLoad(Dodument, "../GalveNex/WorkshopImage", WorkshopTableOfContents, Server);

                    if (Dodument1.Value != "")
                        ObjComm.fileUpLoad(Dodument1, "../GalveNex/WorkshopImage", WorkshopBrochure, Server);

                    if (ThumbImg1.Value != "")
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/WorkshopImage", SmallImg, Server);

                    if (LargeImg1.Value != "")
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/WorkshopImage", LargeImg, Server);


                    Session["msg"] = "Record Added Successfully";
                    // Passing false lets the request finish instead of aborting the thread. An
                    // abort would be raised inside this try block and land in the catch.
                    Response.Redirect("/LordeRex/workshop", false);
                }
                else if (Status != -1)
                { lblError.Text = "Title Already Exists in the same category"; }
                else
                    lblError.Text = "An error occured !! Please try after some time.";
            }
            catch (Exception ex)
            {
                // The exception is logged and its message shown on the page. Conversion failures
                // happen before the save call, so nothing is stored in that case.
                ObjEx.PublishError("Error in procedure SaveWorkshopData()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same flow as SaveWorkshopData, except that a file which is not replaced keeps its stored
        /// name. A replaced file's old copy is deleted after the update succeeds.
        /// </summary>
        private void UpdateWorkshopData()
        {
            int Status;
            string SmallImg = "";
            string LargeImg = "";
            string WorkshopTableOfContents = "";
            string WorkshopBrochure = "";

            try
            {
                // On the postback the ID is read from the query string again, not from the earlier
                // load.
                ObjWorkshopData.WorkshopID = Convert.ToInt32(Request.QueryString["ID"].ToString());
                ObjWorkshopData.WorkshopCategoryID = Convert.ToInt32(DdWorkshopCategory.SelectedValue);
                ObjWorkshopData.WorkshopTitle = txtWorkshopTitle.Text;
                // Same naming rule as in SaveWorkshopData. After a title or category change, newly
                // uploaded files get new names, while files left untouched keep their old ones.
                string strName = Regex.Replace(txtWorkshopTitle.Text.Replace("&", "and") + DdWorkshopCategory.SelectedValue, "[^a-zA-Z0-9_]+", " ").Trim();
                strName = strName.ToLower();
                strName = strName.Replace(" ", "-");
                ObjWorkshopData.WorkshopTitleURL = txtTitleURL.Text;
                if (ThumbImg1.Value != "")
                {
                    SmallImg = strName;
                    SmallImg = SmallImg + getContentType(ThumbImg1.Value);
                    ObjWorkshopData.SmallImg = SmallImg;
                }
                else
                {
                    // Reduces the view-state URL to a bare name, for example
                    // "../GalveNex/WorkshopImage/x.jpg" to "x.jpg". An entry with no image gives
                    // "".
                    SmallImg = Path.GetFileName(Image1.ImageUrl);
                    ObjWorkshopData.SmallImg = SmallImg;
                }
                if (LargeImg1.Value != "")
                {
                    LargeImg = strName + "-l";
                    LargeImg = LargeImg + getContentType(LargeImg1.Value);
                    ObjWorkshopData.LargeImg = LargeImg;
                }
                else
                {
                    // As with the small image, an empty URL gives an empty name, so a record with
                    // no large image stays without one.
                    LargeImg = Path.GetFileName(Image2.ImageUrl);
                    ObjWorkshopData.LargeImg = LargeImg;
                }                

                if (Dodument.Value != "")
                {
                    WorkshopTableOfContents = strName + "-table-of-contents";
                    WorkshopTableOfContents = WorkshopTableOfContents + getContentType(Dodument.Value);
                    ObjWorkshopData.WorkshopTableOfContents = WorkshopTableOfContents;
                }
                else
                {
                    // Decides what happens to an existing document when no new file is picked. "0"
                    // keeps the name shown in lblDoc; any other value stores "", so the record no
                    // longer refers to a document.
                    if (hndImage10.Value == "0")
                    {
                        WorkshopTableOfContents = lblDoc.Text;
                        ObjWorkshopData.WorkshopTableOfContents = WorkshopTableOfContents;
                    }
                    else
                        ObjWorkshopData.WorkshopTableOfContents = "";
                }

                if (Dodument1.Value != "")
                {
                    WorkshopBrochure = strName + "-brochure";
                    WorkshopBrochure = WorkshopBrochure + getContentType(Dodument1.Value);
                    ObjWorkshopData.WorkshopBrochure = WorkshopBrochure;
                }
                else
                {
                    // Same rule for the brochure, driven by hndImage101 and lblDoc1.
                    if (hndImage101.Value == "0")
                    {
                        WorkshopBrochure = lblDoc1.Text;
                        ObjWorkshopData.WorkshopBrochure = WorkshopBrochure;
                    }
                    else
                        ObjWorkshopData.WorkshopBrochure = "";
                }
                ObjWorkshopData.ThirdPartyLink = txtThirdPartyLink.Text;
                ObjWorkshopData.WorkshopPrice = Convert.ToInt32(txtWorkshopPrice.Text);
                ObjWorkshopData.WorkshopPriceForMember = Convert.ToInt32(txtWorkshopPriceForMember.Text);
                ObjWorkshopData.SmallDescription = txtWorkshopSmallDesc.Text;
                ObjWorkshopData.Descriptions = textarea1.Value;
                ObjWorkshopData.MetaTitle = txtMetaTitle.Text;
                ObjWorkshopData.MetaKeywords = txtMetaKeywords.Text;
                ObjWorkshopData.MetaDescriptions = txtMetaDescriptions.Text;
                ObjWorkshopData.MetaSchema = txtMetaSchema.Text;
                if (chkStatus.Checked)
                    ObjWorkshopData.ActiveStatus = 1;
                else
                    ObjWorkshopData.ActiveStatus = 0;
                if (chkDisplayForUserOrPublic.Checked)
                    ObjWorkshopData.DisplayForUserOrPublic = 1;
                else
                    ObjWorkshopData.DisplayForUserOrPublic = 0;
                ObjWorkshopData.UpdatedBy = Convert.ToString(Session["Admin"]);

                // Result codes as in SaveWorkshopData: 1 is success, -1 is failure, and anything
                // else is a duplicate title in the category.
                Status = ObjWorkshopData.UpdateWorkshopDataByWorkshopID();
                if (Status == 1)
                {
                    // The previous file is removed only after the row update succeeded and the new
                    // file was written, and only when its name differs from the new one's.
                    if (Dodument.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument, "../GalveNex/WorkshopImage", WorkshopTableOfContents, Server);
                        // An equal name is the same path as the file just written, so deleting it
                        // would remove the new file.
                        if (lblDoc.Text != WorkshopTableOfContents)
                            DelImg(lblDoc.Text);
                    }

                    if (Dodument1.Value != "")
                    {
                        ObjComm.fileUpLoad(Dodument1, "../GalveNex/WorkshopImage", WorkshopBrochure, Server);
                        if (lblDoc1.Text != WorkshopBrochure)
                            DelImg(lblDoc1.Text);
                    }

                    if (ThumbImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(ThumbImg1, "../GalveNex/WorkshopImage", SmallImg, Server);
                        // Image1.ImageUrl is a relative URL, so only its file name is compared. If
                        // "data-lab7.jpg" is replaced by "data-lab7.png", the names differ and the
                        // old .jpg is deleted.
                        if (Path.GetFileName(Image1.ImageUrl) != SmallImg)
                            DelImg(Image1.ImageUrl);
                    }

                    if (LargeImg1.Value != "")
                    {
                        ObjComm.fileUpLoad(LargeImg1, "../GalveNex/WorkshopImage", LargeImg, Server);
                        if (Path.GetFileName(Image2.ImageUrl) != LargeImg)
                            DelImg(Image2.ImageUrl);
                    }
                    Session["msg"] = "File updated Successfully";
                    Response.Redirect("/LordeRex/workshop", false);
                }
                else if (Status != -1)
                { lblError.Text = "Workshop Title Already Exists in the same category"; }
                else
                    lblError.Text = "An error occured !! Please try after some time.";

                ObjWorkshopData = null;
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure UpdateWorkshopData()", ex);
                lblError.Text = ex.Message;
            }
        }
        private string getContentType(string strPath)
        {
            // Maps the picked file's extension, ignoring case, to the one used in the stored name:
            // ".JPEG" and ".jpg" both give ".jpg". An extension outside the five listed yields "",
            // so the file is named and uploaded with no extension.
            string FileExt = System.IO.Path.GetExtension(strPath);
            string ObjFileExt = "";
            if (FileExt.ToLower().Equals(".jpg"))
                ObjFileExt = ".jpg";
            else if (FileExt.ToLower().Equals(".jpeg"))
                ObjFileExt = ".jpg";
            else if (FileExt.ToLower().Equals(".gif"))
                ObjFileExt = ".gif";
            else if (FileExt.ToLower().Equals(".png"))
                ObjFileExt = ".png";
            else if (FileExt.ToLower().Equals(".pdf"))
                ObjFileExt = ".pdf"; 
            return ObjFileExt;
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Leaves without saving; the one-argument redirect ends the response.
            Response.Redirect("/LordeRex/workshop");
        }
        /// <summary>
        /// Deletes the named file (an image URL or a bare document name) from the workshop folder.
        /// File.Delete does not throw for a missing file. Other failures go to lblError instead of
        /// stopping the update.
        /// </summary>
        private void DelImg(string Path)
        {
            try
            {
                // Only the file-name part is kept before mapping. So
                // "../GalveNex/WorkshopImage/a.png" and "a.png" both resolve to the same file in
                // the workshop folder.
                File.Delete(Server.MapPath("../GalveNex/WorkshopImage/" + System.IO.Path.GetFileName(Path)));
            }
            catch (Exception ex)
            { lblError.Text = ex.Message; }
        }
    }
}
