/*
 * Lists the active videos in a repeater, twenty per page, with Previous and Next links and a
 * numbered page list. On the first request Page_Load binds page 0 and fills the master page's
 * title, description, Open Graph, Twitter and canonical tags. Later postbacks from the page list
 * or the arrows change CurrentPage in ViewState and call BindAllActiveideos again. That method
 * fetches the rows, slices them with a PagedDataSource and stores the page count in
 * ViewState["TotalPages"] before calling doPaging, which reads that count to build a window of at
 * most ten page numbers. The rows are fetched again on every bind, so only the page index and the
 * page count carry over between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using Component;
namespace CyleVio
{
    public class Videos : System.Web.UI.Page
    {
        protected MidUserUserControlOfLogIn MidContent1;
        protected HtmlGenericControl PnlVideos;
        protected Repeater RptrVideos;
        protected HtmlGenericControl PnlPaging;
        protected LinkButton lbPrevious;
        protected DataList rptPaging;
        protected LinkButton lbNext;
        protected Literal ltrNoDataFound;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
        /// <summary>
        /// The page object is rebuilt on every request, so this holds no paging state between
        /// postbacks. Only ViewState does that.
        /// </summary>
        private PagedDataSource _PagedDataSource = new PagedDataSource();
        private int _pageSize = 20;
        /// <summary>
        /// These are working values for doPaging only and are overwritten on each call.
        /// </summary>
        private int _firstIndex, _lastIndex;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks from the paging controls rebind in their own handlers, so binding here
            // only on the first request avoids a second fetch.
            if (!IsPostBack)
            {
                BindAllActiveideos();
                AddMetaTags();
            }
        }
        void BindAllActiveideos()
        {
            VideoData objvideos = new VideoData();
            // A CustomerID in session selects the signed-in query settings, with
            // DisplayForUserOrPublic 0 and the customer type as UpdatedBy. Without it the values
            // are 1 and an empty string.
            if (Session["CustomerID"] != null)
            {
                objvideos.DisplayForUserOrPublic = 0;
                objvideos.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                objvideos.DisplayForUserOrPublic = 1;
                objvideos.UpdatedBy = "";
            }
            DataSet ds = objvideos.SelectAllActiveideos();
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = ds.Tables[0];
                _PagedDataSource.DataSource = dt.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                // CurrentPage is zero-based and falls back to 0 when ViewState has no value.
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // doPaging reads this value, so it must be stored before doPaging is called.
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // The arrows are disabled at the ends, so a click cannot move CurrentPage past the
                // first or last page.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrVideos.DataSource = _PagedDataSource;
                RptrVideos.DataBind();
                doPaging();
                RptrVideos.Visible = true;
                PnlVideos.Visible = true;
                PnlPaging.Visible = true;
                // The earlier Visible = true is overridden here. For example, 20 rows make one
                // page and hide the panel, while 21 rows make two pages and show it.
                if (ds.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
                ltrNoDataFound.Text = "";
            }
            else
            {
                // On an empty result, the literal shows a not-found message and all three
                // containers are hidden.
                ltrNoDataFound.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''/></div><div class='msg_fst'><p class='hJKWmk'>Video Not Found</p></div></div></div>";
                PnlPaging.Visible = false;
                RptrVideos.Visible = false;
                PnlVideos.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
        }
        void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");

            // The window shows the current page and the pages around it, clamped to 0 and the page
            // count. For example, with 30 pages and CurrentPage 12 the window is 7 to 16, shown as
            // 8 to 17. With CurrentPage 28 the upper bound 33 is capped to 30 and the window
            // becomes 20 to 29. With 3 pages and CurrentPage 0 the window is 0 to 2.
            _firstIndex = CurrentPage - 5;
            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;

            // Near the end of the list the window is shifted left so it still holds ten entries
            // when that many pages exist.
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
                // PageIndex holds the zero-based index used as the command value, and PageText
                // holds the one-based label shown to the user.
                dr[0] = i;
                dr[1] = i + 1;
                dt.Rows.Add(dr);
            }

            rptPaging.DataSource = dt;
            rptPaging.DataBind();
        }
        /// <summary>
        /// The value is kept in ViewState so the selected page survives postbacks.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                // look for current page in ViewState 
                object o = this.ViewState["_CurrentPage"];
                if (o == null)
                    return 0;   // default to showing the first page 
                else
                    return (int)o;
            }
            set
            {
                this.ViewState["_CurrentPage"] = value;
            }
        }
        private int fistIndex
        {
            get
            {
                if (ViewState["_FirstIndex"] == null)
                    return 0;
                else
                    return Convert.ToInt32(ViewState["_FirstIndex"]);
            }
            set
            {
                ViewState["_FirstIndex"] = value;
            }
        }
        private int lastIndex
        {
            get
            {
                if (ViewState["_LastIndex"] == null)
                    return 0;
                else
                    return Convert.ToInt32(ViewState["_LastIndex"]);
            }
            set
            {
                ViewState["_LastIndex"] = value;
            }
        }
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            // Commands other than "newPage" from the page list are ignored.
            if (!e.CommandName.Equals("newPage"))
                return;

            // The command argument is the zero-based page index of the clicked link.
            CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
            BindAllActiveideos();
        }

        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            LinkButton lbPaging = (LinkButton)e.Item.FindControl("lbPaging");
            // The comparison is done as strings against the zero-based index, and it disables the
            // link for the page already shown.
            if (lbPaging.CommandArgument == CurrentPage.ToString())
            {
                lbPaging.Enabled = false;
            }
        }

        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            // No bounds check is done here. The range is kept by the Enabled states set during
            // binding.
            CurrentPage -= 1;
            BindAllActiveideos();
        }

        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActiveideos();
        }
        /// <summary>
        /// Each FindControl result is cast and used directly, so the master page must contain
        /// controls with these IDs.
        /// </summary>
        private void AddMetaTags()
        {
            Page.Title = "Videos | DALTAVO India";
            HtmlMeta metaKeywords = (HtmlMeta)Master.FindControl("keywords1");
            metaKeywords.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";
            HtmlMeta metaDescription = (HtmlMeta)Master.FindControl("description1");
            metaDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            //OG tags
            HtmlMeta metaTitleOg = (HtmlMeta)Master.FindControl("titleOG");
            metaTitleOg.Content = "Videos | DALTAVO India";
            HtmlMeta metaDescriptionOg = (HtmlMeta)Master.FindControl("descriptionOG");
            metaDescriptionOg.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            //Twitter tags
            HtmlMeta metaDescriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            metaDescriptiontwitter.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            HtmlMeta metaTitleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            metaTitleTwitter.Content = "Videos | DALTAVO India";
            //Canonical link
            HtmlLink canonicalLink = (HtmlLink)Master.FindControl("urlCanonical1");
            // The canonical link, the url meta tag and the Open Graph url all use the full request
            // URL, including any query string.
            canonicalLink.Href = Request.Url.AbsoluteUri;
            //meta tags
            HtmlMeta metaUrl = (HtmlMeta)Master.FindControl("url1");
            metaUrl.Content = Request.Url.AbsoluteUri;
            //Meta Tags Og
            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
        }
    }
}
