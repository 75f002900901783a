/*
 * Lists customer orders for a signed-in admin and shows them thirty per page in a repeater, with a
 * numbered pager and previous/next links. The list can be filtered by customer, status and order
 * number. The first load, every filter change and every pager click go through
 * BindAllDataCustomerOrderDataBYAjaxForAdmin. That method queries CustomerOrder afresh, pages the
 * result with a PagedDataSource and then calls doPaging to build the page-number list. The current
 * page index lives in ViewState across postbacks, and the filter handlers reset it to 0 before
 * rebinding. The download button runs the same filters through a separate export query and hands
 * the table to CommanFunction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using Component;
using Utility;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    public class ManageOrder : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager sc1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected Label lblMsg;
        protected Label lblError;
        protected DropDownList DDCustomerData;
        protected DropDownList DdOrderStatus;
        protected TextBox txtSearchOrder;
        protected Button btnSearch;
        protected Button btnDownload;
        protected UpdatePanel UpdPnlData;
        protected Repeater RpterAllOrderData;
        protected HtmlGenericControl PnlPaging;
        protected LinkButton lbPrevious;
        protected DataList rptPaging;
        protected LinkButton lbNext;
        protected Label lblpage;
        protected Label lblTotalNoOFOrder;
        protected Footer Footer1;

        private ManageException ObjEx = new ManageException();
        private CustomerOrder ObjCustomerOrder = new CustomerOrder();
        private CommanFunction ObjComm = new CommanFunction();
        /// <summary>
        /// Rebuilt on every request; only the current page and the page count carry over between
        /// requests, through ViewState.
        /// </summary>
        PagedDataSource _PagedDataSource = new PagedDataSource();
        int _pageSize = 30;

        #region================================= Page Load ======================================
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Response.Redirect(string) ends the response, so without an admin session nothing
            // below it runs.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // Session["msg"] holds a one-time message; it is shown once and cleared so a refresh
            // does not show it again.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!Page.IsPostBack)
            {
                // Only the first request binds here; postbacks rebind from their own event
                // handlers.
                BindAllDataCustomerOrderDataBYAjaxForAdmin();
            }
        }
        #endregion

        protected void DDCustomerData_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Back to the first page, since the new result may have fewer pages than the index
            // stored in ViewState.
            CurrentPage = 0;
            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }

        protected void DdOrderStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CurrentPage = 0;
            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }

        protected void btnSearch_Click(object sender, System.EventArgs e)
        {
            CurrentPage = 0;
            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }

        #region ============================ BindAllDataCustomerOrderDataBYAjaxForAdmin =============================
        /// <summary>
        /// Copies the three filters onto ObjCustomerOrder and runs SelectAllOrderNoData. UpdatedBy
        /// carries the customer drop-down value. The first table is then bound one page at a time,
        /// or the list is hidden when it is empty.
        /// </summary>
        private void BindAllDataCustomerOrderDataBYAjaxForAdmin()
        {
            ObjCustomerOrder.TransactionStatus = DdOrderStatus.SelectedValue;
            // An empty search box sends OrderNo 0 (no order filter). Text that is no Int32 sends
            // -1, which no order has.
            int OrderNo;
            if (txtSearchOrder.Text != "")
                ObjCustomerOrder.OrderNo = int.TryParse(txtSearchOrder.Text, out OrderNo) ? OrderNo : -1;
            else
                ObjCustomerOrder.OrderNo = 0;
            ObjCustomerOrder.UpdatedBy = DDCustomerData.SelectedValue;
            DataSet ds = ObjCustomerOrder.SelectAllOrderNoData();

            if (ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0].DefaultView.ToTable();
                _PagedDataSource.DataSource = dt.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                // CurrentPage is stored in ViewState; a filter change goes back to the first page.
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // Stored so doPaging can clamp its window. Example: 75 rows at 30 per page give
                // PageCount 3.
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // With 75 rows and index 2, IsLastPage is true, so Next is disabled; the
                // previous/next handlers rely on these flags to stay inside the page range.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;

                RpterAllOrderData.DataSource = _PagedDataSource;
                RpterAllOrderData.DataBind();
                doPaging();

                RpterAllOrderData.Visible = true;
                // Example: index 2 of 75 rows shows "Page 3 of 3 and total Order 75".
                lblpage.Text = "Page " + (CurrentPage + 1).ToString() + " of " + _PagedDataSource.PageCount.ToString() + " and total Order " + dt.Rows.Count.ToString();
                lblMsg.Text = "";
                btnDownload.Visible = true;

                // The pager appears only when there is more than one page, that is, more than 30
                // rows.
                if (ds.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
            }
            else
            {
                // An empty result hides the list, the pager and the download button, and shows a
                // message instead.
                btnDownload.Visible = false;
                RpterAllOrderData.Visible = false;
                PnlPaging.Visible = false;
                lblpage.Text = "";
                lblMsg.Text = "No record found";
            }
            ds.Dispose();
            ds.Clear();
        }

        /// <summary>
        /// Builds up to ten page links around the current page, as rows of PageIndex (zero-based)
        /// and PageText (one-based). With 40 pages: current 0 gives indexes 0 to 9, and current 12
        /// gives 7 to 16. Current 38 gives a last index of 43, capped to 40 with first 30, so 30 to
        /// 39. With 3 pages, first becomes -7 and is raised to 0, giving 0 to 2.
        /// </summary>
        private void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");
            _firstIndex = CurrentPage - 5;
            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;

            // Needs TotalPages already written by the caller in this same request.
            if (_lastIndex > Convert.ToInt32(ViewState["TotalPages"]))
            {
                _lastIndex = Convert.ToInt32(ViewState["TotalPages"]);
                _firstIndex = _lastIndex - 10;
            }
            if (_firstIndex < 0)
                _firstIndex = 0;

            for (int i = _firstIndex; i < _lastIndex; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = i;
                dr[1] = i + 1;
                dt.Rows.Add(dr);
            }
            rptPaging.DataSource = dt;
            rptPaging.DataBind();
        }

        /// <summary>
        /// Zero-based page index kept in ViewState; reads as 0 when nothing has been stored yet.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                object objPage = ViewState["_CurrentPage"];
                int _CurrentPage = 0;
                if (objPage == null)
                {
                    _CurrentPage = 0;
                }
                else { _CurrentPage = (int)objPage; }

                return _CurrentPage;
            }
            set { ViewState["_CurrentPage"] = value; }
        }
        private int _firstIndex = 0;
        private int _lastIndex = 0;
        /// <summary>
        /// Reads ViewState "_FirstIndex" through Convert.ToInt32, giving 0 when the key is absent.
        /// </summary>
        private int fistIndex
        {
            get
            {
                int _firstIndex = 0;
                if (ViewState["_FirstIndex"] == null)
                {
                    _firstIndex = 0;
                }
                else
                {
                    _firstIndex = Convert.ToInt32(ViewState["_FirstIndex"]);
                }
                return _firstIndex;

            }
            set { ViewState["_FirstIndex"] = value; }
        }
        /// <summary>
        /// Reads ViewState "_LastIndex" through Convert.ToInt32, giving 0 when the key is absent.
        /// </summary>
        private int lastIndex
        {
            get
            {
                int _lastIndex = 0;

                if (ViewState["_LastIndex"] == null)
                {
                    _lastIndex = 0;
                }
                else
                {
                    _lastIndex = Convert.ToInt32(ViewState["_LastIndex"]);
                }
                return _lastIndex;

            }
            set { ViewState["_LastIndex"] = value; }
        }

        /// <summary>
        /// Only "newPage" commands move the page; the argument is parsed as the zero-based page
        /// index and the list is rebound.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            if (!e.CommandName.Equals("newPage"))
                return;
            CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());

            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }

        /// <summary>
        /// Disables the link for the page being shown. The check compares strings, so the command
        /// argument must be the plain zero-based index, e.g. "2" for page 3.
        /// </summary>
        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            LinkButton lnkPage = (LinkButton)e.Item.FindControl("lbPaging");
            if (lnkPage.CommandArgument != CurrentPage.ToString())
                return;
            lnkPage.Enabled = false;
        }

        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            // Has no range check of its own; it relies on the Enabled flags set during binding.
            CurrentPage -= 1;

            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }

        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;

            BindAllDataCustomerOrderDataBYAjaxForAdmin();
        }
        #endregion

        #region =================================== btnDownload_Click ========================================
        /// <summary>
        /// Uses the same filter rules as the list, including -1 for a non-numeric order number, but
        /// calls ExportOrdersIntoExcel instead.
        /// </summary>
        protected void btnDownload_Click(object sender, EventArgs e)
        {
            ObjCustomerOrder.TransactionStatus = DdOrderStatus.SelectedValue;
            int OrderNo;
            if (txtSearchOrder.Text != "")
                ObjCustomerOrder.OrderNo = int.TryParse(txtSearchOrder.Text, out OrderNo) ? OrderNo : -1;
            else
                ObjCustomerOrder.OrderNo = 0;
            ObjCustomerOrder.UpdatedBy = DDCustomerData.SelectedValue;
            DataSet ds = ObjCustomerOrder.ExportOrdersIntoExcel();

            this.ViewState["Data"] = ds.Tables[0];
            DataTable dtnew = (DataTable)this.ViewState["Data"];
            // DataColumnCollection.Remove throws ArgumentException when the column is absent, so
            // the export query must return an "sno" column.
            dtnew.Columns.Remove("sno");

            // The second argument is passed to ExportGridView as the export name.
            ObjComm.ExportGridView(dtnew, "DALTAVO-User-Order");
        }
        #endregion

    }
}
