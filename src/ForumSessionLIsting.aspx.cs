/*
 * Renders the forum sessions listing: a content-managed header from CMS record 7, followed by a
 * paged list of active upcoming sessions. On first load filldata fills the title, banners, body
 * text and meta tags from the CMS row, and BindAllActiveUpcomingForumSessionsForListing binds one
 * page of sessions and builds the numbered links through doPaging. The current page index and the
 * total page count live in ViewState. The page-number, previous and next handlers therefore only
 * change CurrentPage and rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyleVio
{
    public partial class ForumSessionLIsting : System.Web.UI.Page
    {
        Component.CMSData ObjCMSData = new Component.CMSData();
        private PagedDataSource _PagedDataSource = new PagedDataSource();
        System.Data.SqlClient.SqlDataReader SqlReader;
        int _firstIndex, _lastIndex;
        /// <summary>
        /// Rows per page; also the row count above which the paging panel is shown.
        /// </summary>
        int _pageSize = 20;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ObjCMSData.CMSID = 7;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                filldata(SqlReader);
                BindAllActiveUpcomingForumSessionsForListing();

            }
        }

        private void filldata(System.Data.SqlClient.SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {                
                // A non-empty CMSTitleURL takes precedence over CMSTitle for the heading text.
                if (SqlReader["CMSTitleURL"].ToString() != "")
                    ltrTitle.Text = SqlReader["CMSTitleURL"].ToString();
                else
                    ltrTitle.Text = SqlReader["CMSTitle"].ToString();
                // Each banner is built only when its image file name is present; both use the same
                // wrapper markup with their own heading and punchline.
                if (SqlReader["SmallImg"].ToString() != "")
                    ltrBanner1.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner1Heading"].ToString() + "</h2><p>" + SqlReader["Banner1Punchline"].ToString() + "</p></div> </div>";
                if (SqlReader["LargeImg"].ToString() != "")
                    ltrBanner2.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner2Heading"].ToString() + "</h2><p>" + SqlReader["Banner2Punchline"].ToString() + "</p></div> </div>";
                // The banner panel shows when at least one of the two images exists.
                if (SqlReader["SmallImg"].ToString() != "" || SqlReader["LargeImg"].ToString() != "")
                    PnlBannerData.Visible = true;
                else
                    PnlBannerData.Visible = false;
                // An empty Descriptions value leaves ltrData as the markup defined it.
                if (SqlReader["Descriptions"].ToString() != "")
                    ltrData.Text = SqlReader["Descriptions"].ToString();
                                
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }

        private void BindAllActiveUpcomingForumSessionsForListing()
        {
            Component.ForumSessions ObjForumSessions = new Component.ForumSessions();            
            // A customer in session gives 0 and an anonymous visitor gives 1, and the component
            // uses the flag when selecting sessions.
            if (Session["CustomerID"] != null)
                ObjForumSessions.DisplayForUserOrPublic = 0;
            else
                ObjForumSessions.DisplayForUserOrPublic = 1;

            DataSet ds = ObjForumSessions.SelectAllActiveUpcomingForumSessionsForListing();

            if (ds.Tables[0].Rows.Count > 0)
            {
                var results = ds.Tables[0];
                // PagedDataSource slices the table's default view, and CurrentPageIndex is
                // zero-based. For example, 45 rows with a page size of 20 give a PageCount of 3.
                // TotalPages must be stored before doPaging runs, because doPaging reads it back.
                _PagedDataSource.DataSource = results.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // Previous is disabled on the first page and next on the last, which keeps the
                // one-step handlers inside the page range.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrForumSessions.DataSource = _PagedDataSource;
                RptrForumSessions.DataBind();
                doPaging();
                RptrForumSessions.Visible = true;
                PnlForumSessions.Visible = true;

                // Paging shows only when the rows exceed one page of _pageSize.
                if (ds.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
            }
            else
            {
                // With no sessions, the list, its panel and the paging panel are all hidden.
                RptrForumSessions.Visible = false;
                PnlForumSessions.Visible = false;
                PnlPaging.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
            ObjForumSessions = null;
        }
        /// <summary>
        /// Builds a window of at most ten page links around the current page; each row holds the
        /// zero-based index and the one-based label. With CurrentPage 2 and 30 pages, first is -3
        /// and last is 10, and first is raised to 0, giving indices 0 to 9 labelled 1 to 10. With
        /// CurrentPage 12 and 14 pages, last 17 is cut to 14 and first becomes 4, giving 4 to 13.
        /// With 3 pages, last becomes 3 and first is clamped to 0.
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
        /// Zero-based page index kept in ViewState so it survives postbacks; a missing entry reads
        /// as 0. The stored value is cast directly, so it must have been written as an int through
        /// this setter.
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
                else
                {
                    _CurrentPage = (int)objPage;
                }
                return _CurrentPage;
            }
            set
            {
                ViewState["_CurrentPage"] = value;
            }
        }

        private int fistIndex
        {
            get
            {
                int _FirstIndex = 0;
                if (ViewState["_FirstIndex"] == null)
                {
                    _FirstIndex = 0;
                }
                else
                {
                    _FirstIndex = Convert.ToInt32(ViewState["_FirstIndex"]);
                }
                return _FirstIndex;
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

                int _LastIndex = 0;
                if (ViewState["_LastIndex"] == null)
                {
                    _LastIndex = 0;
                }
                else
                {
                    _LastIndex = Convert.ToInt32(ViewState["_LastIndex"]);
                }
                return _LastIndex;

            }
            set
            {
                ViewState["_LastIndex"] = value;
            }
        }
        /// <summary>
        /// Only the newPage command is handled; its argument is taken as the target zero-based
        /// index before the list is rebound.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            if (!e.CommandName.Equals("newPage"))
                return;
            CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
            BindAllActiveUpcomingForumSessionsForListing();
        }
        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            // Disables the link whose command argument equals the current page as text, so the
            // page being shown is not clickable.
            LinkButton lbtnPaging = (LinkButton)e.Item.FindControl("lbPaging");
            if (lbtnPaging.CommandArgument != CurrentPage.ToString())
                return;
            lbtnPaging.Enabled = false;
        }
        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            // Moves back one page and rebinds. It is reachable only while the button is enabled,
            // which means only when the first page is not the one shown.
            CurrentPage -= 1;
            BindAllActiveUpcomingForumSessionsForListing();
        }
        protected void lbNext_Click1(object sender, EventArgs e)
        {
            // Moves forward one page and rebinds; the button is enabled only when the last page is
            // not the one shown.
            CurrentPage += 1;
            BindAllActiveUpcomingForumSessionsForListing();
        }
        /// <summary>
        /// Sets the same meta and link controls as the details page, except that the schema script
        /// is registered only when its text is non-empty.
        /// </summary>
        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions, string MetaSchemaRssFeed)
        {
            this.Page.Title = MetaTitle;
            HtmlMeta MetaKeywordss = (HtmlMeta)Master.FindControl("keywords1");
            MetaKeywordss.Content = MetaKeywords;

            HtmlMeta MetaDescriptionss = (HtmlMeta)Master.FindControl("description1");
            MetaDescriptionss.Content = MetaDescriptions;
            HtmlMeta OGtitle = (HtmlMeta)Master.FindControl("titleOG");
            OGtitle.Content = MetaTitle;
            HtmlMeta OGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            OGDescription.Content = MetaDescriptions;
            HtmlMeta TwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            TwitterDescription.Content = MetaDescriptions;
            HtmlMeta Twittertitle = (HtmlMeta)Master.FindControl("titleTwitter");
            Twittertitle.Content = MetaTitle;
            HtmlLink CanonicalUrlLink = (HtmlLink)Master.FindControl("urlCanonical1");
            CanonicalUrlLink.Href = this.Request.Url.AbsoluteUri;
            HtmlMeta urlLoc = (HtmlMeta)Master.FindControl("url1");
            urlLoc.Content = Request.Url.AbsoluteUri;
            HtmlMeta OGurl = (HtmlMeta)Master.FindControl("urlOG");
            OGurl.Content = Request.Url.AbsoluteUri;
            if (MetaSchemaRssFeed != "")
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "callfn", MetaSchemaRssFeed, false);
        }
    }
}
