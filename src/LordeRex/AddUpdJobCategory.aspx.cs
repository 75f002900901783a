/*
 * Lets a logged-in admin add a job category, or edit the one named by the JobCategoryID query
 * value, with its name, location, experience, number of openings, description, display order and
 * active flag. The first load either fills the form through filldata and sets the button text to
 * Update, or proposes the next display order. btnSave_Click reads that text to call
 * SaveJobCategory or UpdateJobCategory. Both copy the form into the shared component object and
 * write it; on any result but -1 they leave a message in Session["msg"] and redirect to
 * /LordeRex/job-category, while -1 and exceptions are shown in lblError.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdJobCategory : System.Web.UI.Page
    {
        Utility.ManageException ObjEx = new Utility.ManageException();
        /// <summary>
        /// A new object is built for each request, so the save and update paths set every field
        /// rather than relying on values from the first load.
        /// </summary>
        Component.JobCategory ObjJobCategory = new Component.JobCategory();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing admin session redirects to login; the one-argument Redirect ends the
            // request there.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // Shows a message left in Session once, then clears it so it does not reappear.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                if (Request.QueryString["JobCategoryID"] != null)
                {
                    btnSave.Text = "Update";
                    ObjJobCategory.JobCategoryID = Convert.ToInt32(Request.QueryString["JobCategoryID"]);
                    SqlReader = ObjJobCategory.GetJobCategoryData();
                    filldata(SqlReader);
                }
                else
                {
                    // For a new category, a highest display order of 4 gives 5, and a result of 0
                    // or less gives 1.
                    int maxOrder = ObjJobCategory.SelectMaxDisplayOrder();
                    if (maxOrder > 0)
                        txtDisplayOrder.Text = (maxOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }
            
            // This runs on every load and in both modes, so the client check pagecheck can cancel
            // the postback by returning false.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        /// <summary>
        /// Copies the job fields into the form, the number of openings included.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            // Copies every returned row, so the last row wins; the reader is closed once the loop
            // ends.
            while (SqlReader.Read())
            {
                txtJobPositions.Text = SqlReader["JobCategoryName"].ToString();
                txtJObLocation.Text = SqlReader["JobLocation"].ToString();
                txtExperience.Text = SqlReader["JobExperience"].ToString();
                txtJobNoOfOpening.Text = SqlReader["JobNoOfOpening"].ToString();
                textarea1.Value = SqlReader["JobCategoryDescription"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();

                // Only an ActiveStatus of 1 checks the box.
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }

            SqlReader.Close();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The button text, kept in view state, tells add mode from edit mode.
            if (btnSave.Text == "Save")
            {
                SaveJobCategory();
            }
            else if (btnSave.Text == "Update")
            {
                UpdateJobCategory();
            }
        }

        private void SaveJobCategory()
        {
            try
            {
                ObjJobCategory.JobCategoryName = txtJobPositions.Text;
                ObjJobCategory.JobCategoryDescription = textarea1.Value;
                ObjJobCategory.JobLocation = txtJObLocation.Text;
                ObjJobCategory.JobExperience = txtExperience.Text;
                // Convert.ToInt32 throws on an empty or non-numeric openings box; the catch below
                // logs it and shows its message.
                ObjJobCategory.JobNoOfOpening= Convert.ToInt32(txtJobNoOfOpening.Text);
                // Convert.ToInt16 also throws on values past 32767, and the catch reports that the
                // same way.
                ObjJobCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                
                if (chkStatus.Checked)
                    ObjJobCategory.ActiveStatus = 1;
                else
                    ObjJobCategory.ActiveStatus = 0;

                ObjJobCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // -1 is taken as a duplicate; any other result counts as saved.
                int Res = ObjJobCategory.SaveJobCategory();

                if (Res != -1)
                {
                    Session["msg"] = "Job Category Added Successfully";
                    // false lets the request finish, so no ThreadAbortException reaches the catch
                    // below.
                    Response.Redirect("/LordeRex/job-category", false);
                }
                else
                    lblError.Text = "Duplicate Records";
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveJobCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        private void UpdateJobCategory()
        {
            try
            {
                // The ID comes from the query string again because the object's earlier value
                // belonged to the first-load request; a missing value converts to 0.
                ObjJobCategory.JobCategoryID = Convert.ToInt32(Request.QueryString["JobCategoryID"]);
                ObjJobCategory.JobCategoryName = txtJobPositions.Text;
                ObjJobCategory.JobLocation = txtJObLocation.Text;
                ObjJobCategory.JobExperience = txtExperience.Text;
                ObjJobCategory.JobCategoryDescription = textarea1.Value;
                ObjJobCategory.JobNoOfOpening = Convert.ToInt32(txtJobNoOfOpening.Text);
                ObjJobCategory.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
               
                if (chkStatus.Checked)
                    ObjJobCategory.ActiveStatus = 1;
                else
                    ObjJobCategory.ActiveStatus = 0;

                ObjJobCategory.UpdatedBy = Convert.ToString(Session["Admin"]);
                // Only the update path stamps UpdatedOn, in UTC; the save path leaves it unset.
                ObjJobCategory.UpdatedOn = DateTime.UtcNow;
                int Res = ObjJobCategory.UpdateJobCategory();
                
                if (Res != -1)
                {
                    Session["msg"] = "Job Category Name Updated Successfully";
                    Response.Redirect("/LordeRex/job-category", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                // The error is logged through ManageException and its message shown in lblError.
                ObjEx.PublishError("Error in procedure UpdateJobCategory()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/job-category");
        }
    }
}
