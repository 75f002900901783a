/*
 * Admin page that adds or edits one user type. The first load either fills the form from the
 * record named by the ID query value or proposes the next display order. On postback the Save
 * button's text chooses between insert and update through the UserType object. Success stores a
 * message in Session["msg"] and redirects to the list; a -1 result is shown as a duplicate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class AddUpdUserType : System.Web.UI.Page
    {
        /// <summary>
        /// Data object whose properties are set from the form before each select, save or update
        /// call.
        /// </summary>
        UserType ObjUserType = new UserType();
        ManageException ObjEx = new ManageException();
        /// <summary>
        /// Reader for the edit record; filldata closes it.
        /// </summary>
        SqlDataReader SqlReader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without an admin session are redirected. Redirect with its default argument
            // ends the response.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }

            // The message is shown once and cleared, so a refresh does not repeat it.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;

            if (!IsPostBack)
            {
                // A present ID selects edit mode. The "Update" text on the button is what
                // btnSave_Click checks later.
                if (Request.QueryString["ID"] != null)
                {
                    //Edit Data
                    btnSave.Text = "Update";
                    // Convert.ToInt32 throws on a non-numeric ID.
                    ObjUserType.UserTypeID = Convert.ToInt32(Request.QueryString["ID"]);
                    SqlReader = ObjUserType.SelectUserTypeByID();
                    filldata(SqlReader);
                }
                else
                {
                    // The next order is one past the current maximum: 3 gives "4", and 0 or less
                    // gives "1".
                    int intDisplayOrder = ObjUserType.SelectMaxDisplayOrder();
                    if (intDisplayOrder > 0)
                        txtDisplayOrder.Text = (intDisplayOrder + 1).ToString();
                    else
                        txtDisplayOrder.Text = "1";
                }
            }
            // The client check is attached on every request, first load and postback alike. A
            // false return from pagecheck cancels the postback.
            btnSave.Attributes.Add("OnClick", "return pagecheck();");
        }

        /// <summary>
        /// Copies the row for the ID into the form and then closes the reader. With no row the
        /// fields keep their defaults. ActiveStatus ticks the box only when it equals 1.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                txtUserType.Text = SqlReader["UserTypeName"].ToString();
                txtDisplayOrder.Text = SqlReader["DisplayOrder"].ToString();
                if (Convert.ToInt16(SqlReader["ActiveStatus"]) == 1)
                    chkStatus.Checked = true;
                else
                    chkStatus.Checked = false;
            }

            SqlReader.Close();
        }

        /// <summary>
        /// Dispatches on the button text: "Save" inserts, "Update" updates, and any other text does
        /// nothing.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (btnSave.Text == "Save")
                SaveUserType();
            else if (btnSave.Text == "Update")
                UpdateUserType();
        }

        private void SaveUserType()
        {
            try
            {
                ObjUserType.UserTypeName = txtUserType.Text;

                int res;
                // Slug rule: "Gold & Silver" becomes "gold-and-silver".
                string str = Regex.Replace(txtUserType.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjUserType.UserTypeNameURL = str;

                // Empty or non-numeric order text throws; the catch logs it and shows the message.
                ObjUserType.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjUserType.ActiveStatus = 1;
                else
                    ObjUserType.ActiveStatus = 0;
                ObjUserType.UpdatedBy = Convert.ToString(Session["Admin"]);
                res = ObjUserType.SaveNewUserType();
                // A result of -1 is treated as a duplicate, and the form stays with an error.
                if (res != -1)
                {
                    Session["msg"] = "User Type Added Successfully";
                    // Passing false keeps Redirect from ending the request with a thread abort,
                    // which the catch would otherwise log.
                    Response.Redirect("/LordeRex/user-type", false);
                }
                else
                {
                    lblError.Text = "Duplicate Records";
                }
            }
            catch (Exception ex)
            {
                ObjEx.PublishError("Error in procedure SaveUserType()", ex);
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Reads the ID again from the query string. Besides UpdatedBy, it stamps UpdatedOn with
        /// the current UTC time.
        /// </summary>
        private void UpdateUserType()
        {
            try
            {
                ObjUserType.UserTypeID = Convert.ToInt32(Request.QueryString["ID"]);
                ObjUserType.UserTypeName = txtUserType.Text;

                int res;
                string str = Regex.Replace(txtUserType.Text.Replace("&", "and"), "[^a-zA-Z0-9_]+", " ").Trim();
                str = str.ToLower();
                str = str.Replace(" ", "-");
                ObjUserType.UserTypeNameURL = str;

                ObjUserType.DisplayOrder = Convert.ToInt16(txtDisplayOrder.Text);
                if (chkStatus.Checked)
                    ObjUserType.ActiveStatus = 1;
                else
                    ObjUserType.ActiveStatus = 0;
                ObjUserType.UpdatedBy = Convert.ToString(Session["Admin"]);
                ObjUserType.UpdatedOn = System.DateTime.UtcNow;
                res = ObjUserType.UpdateUserTypeByID();
                if (res != -1)
                {
                    Session["msg"] = "User Type Updated Successfully";
                    Response.Redirect("/LordeRex/user-type", false);
                }
                else
                {
                    lblError.Text = "Dupicate Record";
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and its message shown on the form.
                ObjEx.PublishError("Error in procedure UpdateUserType()", ex);
                lblError.Text = ex.Message;
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/user-type");
        }
    }
}
