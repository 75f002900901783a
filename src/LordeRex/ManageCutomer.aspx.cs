/*
 * Serves an admin-only customer list page whose grid rows are not loaded by the server. Page_Load
 * sends away requests without an Admin session value, shows any one-time message, and on first
 * load binds a placeholder grid. Three static page methods do the data work: they list matching
 * customers as DataSet XML, change a record's active status, or delete a record, and each answers
 * with a plain string. The download button exports the customers that match the search box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.Services;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public class ManageCutomer : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DDOtherFilter;
        protected TextBox txtSerachData;
        protected GridView GvCustomerData;
        protected Label lblTotalNoOFRow;
        protected Button btnDownload;
        protected HiddenField hdnAdd;
        protected HiddenField hdnModification;
        protected HiddenField hdnDelete;
        protected Footer Footer1;

        /// <summary>
        /// Only the instance handlers use this field; the static page methods cannot reach it, so
        /// each one creates its own CustomerData.
        /// </summary>
        CustomerData ObjCustomerData = new CustomerData();
        Utility.CommanFunction ObjComm = new Utility.CommanFunction();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(url) ends the response, so a request with no Admin session value
            // never reaches the binding below.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            else
            {
                // The message is shown and then cleared, so it appears on one load only.
                lblMsg.Text = Convert.ToString(Session["msg"]);
                Session["msg"] = null;
                if (!IsPostBack)
                {
                    // Both keys must exist before any paging or sorting postback, because those
                    // handlers call ToString on them.
                    ViewState["sortOrder"] = "";
                    ViewState["sortExp"] = "";

                    BindCustomerDataGrid("", "");
                }
            }
        }


        protected void btnDownload_Click(object sender, EventArgs e)
        {
            // The export query gets the search text through UpdatedBy. The grid's paging and sort
            // state are not passed to it.
            ObjCustomerData.UpdatedBy = txtSerachData.Text;
            DataSet Ds = ObjCustomerData.SelectAllExportCustomerData();

            // The first table goes into ViewState under "Data" and is read back from there; if it
            // has no rows, the error label is set instead of exporting.
            ViewState["Data"] = Ds.Tables[0];
            DataTable dt = (DataTable)ViewState["Data"];

            if (dt.Rows.Count > 0)
            {
                ObjComm.ExportGridView(dt, "example-org-user-Data");
            }
            else
                lblError.Text = "No record(s) to export";
        }
        #region Method BindCustomerDataGrid(sortExp, sortDir)
        /// <summary>
        /// Binds a table with nine named columns and exactly one empty row, so the grid renders a
        /// row even though no customer data is loaded here.
        /// </summary>
        private void BindCustomerDataGrid(string sortExp, string sortDir)
        {
            DataTable Dt = new DataTable();
            Dt.Columns.Add("sno");
            Dt.Columns.Add("CustomerRegisterBy");
            Dt.Columns.Add("CustomerName");
            Dt.Columns.Add("CustomerEmailID");
            Dt.Columns.Add("CustomerMobileNo");
            Dt.Columns.Add("RegistrationDate");
            Dt.Columns.Add("ActiveStatus");
            Dt.Columns.Add("Edit");
            Dt.Columns.Add("Action");
            Dt.Rows.Add();
            GvCustomerData.DataSource = Dt;
            GvCustomerData.DataBind();
        }
        #endregion
        #region Method GvCustomerData_PageIndexChanging(.aspx, PageIndexChanging)
        protected void GvCustomerData_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvCustomerData.PageIndex = e.NewPageIndex;
            BindCustomerDataGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }
        #endregion
        #region method GvCustomerData_Sorting(.aspx, Sorting)
        protected void GvCustomerData_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the stored direction, so it is read once here and the column
            // is saved afterwards.
            BindCustomerDataGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }
        #endregion
        #region method sortOrder
        /// <summary>
        /// Each get flips the stored direction and returns the new one. Starting from "",
        /// successive reads give "desc", "asc", "desc". Paging reads ViewState["sortOrder"]
        /// directly, so it does not flip the direction.
        /// </summary>
        public string sortOrder
        {
            get
            {
                if (ViewState["sortOrder"].ToString() == "desc")
                    ViewState["sortOrder"] = "asc";
                else
                    ViewState["sortOrder"] = "desc";

                return ViewState["sortOrder"].ToString();
            }
            set
            {
                ViewState["sortOrder"] = value;
            }
        }
        #endregion
        #region WebMethod GetAllDataCustomerDataByAjax(SearchKeyword, CustomerType, PageIndex)
        /// <summary>
        /// The caller must handle three possible replies: "" when there is no Admin session, the
        /// whole DataSet as XML when its first table has rows, or "No Customer available".
        /// CustomerType is sent through CustomerName and SearchKeyword through UpdatedBy.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static string GetAllDataCustomerDataByAjax(string SearchKeyword, string CustomerType, int PageIndex)
        {
            if (HttpContext.Current.Session["Admin"] == null) return ""; // page methods skip Page_Load's login check
            CustomerData ObjCustomerData = new CustomerData();

            ObjCustomerData.CustomerName = CustomerType.ToString();
            ObjCustomerData.UpdatedBy = SearchKeyword;
            ObjCustomerData.PageIndex = PageIndex;

            DataSet Ds = ObjCustomerData.SelectAllDataCustomerDataBYAjax();

            if (Ds.Tables[0].Rows.Count > 0)
            {
                return (Ds.GetXml());
            }
            else
                return "No Customer available";
        }
        #endregion
        #region WebMethod UpdateDataStatusByAjaxType(WhereIDData, WhereActiveStatus)
        [WebMethod(EnableSession = true)]
        public static string UpdateDataStatusByAjaxType(string WhereIDData, string WhereActiveStatus)
        {
            if (HttpContext.Current.Session["Admin"] == null) return ""; // page methods skip Page_Load's login check
            CustomerData ObjCustomerData = new CustomerData();

            int Result = 0;
            ObjCustomerData.WhereIDData = WhereIDData.ToString();
            ObjCustomerData.WhereActiveStatus = WhereActiveStatus.ToString();

            Result = ObjCustomerData.UpdateDataStatusByAjaxType();

            // Only a Result of exactly 1 counts as updated; any other value is reported as
            // "Related Record Exist".
            if (Result == 1)
            {
                return "Record Successfully Updated";
            }
            else
                return "Related Record Exist";
        }
        #endregion
        #region WebMethod DeleteDataByAjaxType(WhereIDData)
        [WebMethod(EnableSession = true)]
        public static string DeleteDataByAjaxType(string WhereIDData)
        {
            if (HttpContext.Current.Session["Admin"] == null) return ""; // page methods skip Page_Load's login check
            CustomerData ObjCustomerData = new CustomerData();

            int Result = 0;
            ObjCustomerData.WhereIDData = WhereIDData.ToString();

            Result = ObjCustomerData.DeleteDataByAjaxType();

            // As with the status update, only 1 means deleted; every other Result gives "Related
            // Record Exist".
            if (Result == 1)
            {
                return "Record Successfully Deleted";
            }
            else
                return "Related Record Exist";
        }
        #endregion
    }
}
