/*
 * Lists active podcasts twenty to a page, with previous and next buttons and a row of numbered
 * page links. The zero-based page index lives in view state, so it survives postbacks; each pager
 * event changes it and calls the bind method again, which re-queries the data layer, binds the
 * current slice and rebuilds the links. Whether a customer is signed in shapes the query, and an
 * empty result swaps the list for a not-found message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Component;
using System.Data;

namespace CyleVio
{
    public class Podcasts : System.Web.UI.Page
    {
        #region Controls
        protected MidUserUserControlOfLogIn MidContent1;
        protected HtmlGenericControl PnlPodcast;
        protected Repeater RptrPodcast;
        protected HtmlGenericControl PnlPaging;
        protected LinkButton lbPrevious;
        protected DataList rptPaging;
        protected LinkButton lbNext;
        protected Literal ltrNoDataFound;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;
        #endregion

        #region  Declaration
        PodcastData ObjPodcastData = new PodcastData();
        PagedDataSource _PagedDataSource = new PagedDataSource();
        /// <summary>
        /// The row-count check that shows the pager also reads it.
        /// </summary>
        int _pageSize = 20;
        #endregion 

        #region StudyPaging
        /// <summary>
        /// Bounds of the page-link window, set and read only inside doPaging within one request;
        /// _lastIndex is exclusive.
        /// </summary>
        private int _firstIndex, _lastIndex;

        /// <summary>
        /// Zero-based index of the page being shown, kept in view state under _CurrentPage; it
        /// reads as 0, the first page, until first set.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                object objPage = this.ViewState["_CurrentPage"];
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
            set { this.ViewState["_CurrentPage"] = value; }
        }

        private int fistIndex
        {
            get
            {
                int _FirstIndex = 0;

                if (this.ViewState["_FirstIndex"] == null)
                {
                    _FirstIndex = 0;
                }
                else
                {
                    _FirstIndex = Convert.ToInt32(this.ViewState["_FirstIndex"]);
                }

                return _FirstIndex;
            }
            set
            {
                this.ViewState["_FirstIndex"] = value;
            }
        }

        private int lastIndex
        {
            get
            {
                int _LastIndex = 0;

                if (this.ViewState["_LastIndex"] == null)
                {
                    _LastIndex = 0;
                }
                else
                {
                    _LastIndex = Convert.ToInt32(this.ViewState["_LastIndex"]);
                }

                return _LastIndex;
            }
            set
            {
                this.ViewState["_LastIndex"] = value;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// The list is bound here only on the first request; on later requests the pager handlers
        /// set CurrentPage and bind again themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AddMetaTags();
                BindAllActivePodcastFroFrontEndListing();
            }
        }
        #endregion
        private void BindAllActivePodcastFroFrontEndListing()
        {
            // A session CustomerID marks a signed-in visitor, who gets 0 and the CustomerType
            // session value, which must then be set or ToString throws; anonymous visitors get 1
            // and an empty string.
            if (Session["CustomerID"] != null)
            {
                ObjPodcastData.DisplayForUserOrPublic = 0;
                ObjPodcastData.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjPodcastData.DisplayForUserOrPublic = 1;
                ObjPodcastData.UpdatedBy = "";
            }
            DataSet ObjDataSet = ObjPodcastData.SelectAllActivePodcastFroFrontEndListing();
            if (ObjDataSet.Tables[0].Rows.Count > 0)
            {
                DataTable dtPodcast = ObjDataSet.Tables[0];

                // With 45 rows and a page size of 20, PageCount is 3 and page index 2 holds rows
                // 40 to 44.
                _PagedDataSource.DataSource = dtPodcast.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // Saved for doPaging, which reads it to cap the link window.
                this.ViewState["TotalPages"] = _PagedDataSource.PageCount;

                // Disabling the buttons at either end keeps the previous and next handlers from
                // moving CurrentPage outside 0 to PageCount minus 1.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;

                RptrPodcast.DataSource = _PagedDataSource;
                RptrPodcast.DataBind();

                doPaging();
                RptrPodcast.Visible = true;
                PnlPodcast.Visible = true;
                // Exactly 20 rows make one page, so the pager stays hidden; 21 rows show it.
                if (ObjDataSet.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;

                ltrNoDataFound.Text = "";
            }
            else
            {
                ltrNoDataFound.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''/></div><div class='msg_fst'><p class='hJKWmk'>Podcast Not Found</p></div></div></div>";
                RptrPodcast.Visible = false;
                PnlPodcast.Visible = false;
                PnlPaging.Visible = false;
            }
            ObjDataSet.Dispose();
            ObjDataSet.Clear();
        }
        /// <summary>
        /// Fills rptPaging with up to ten links; each row holds a zero-based PageIndex and a
        /// one-based PageText. CurrentPage 12 of 30 pages gives indices 7 to 16; CurrentPage 28
        /// pushes _lastIndex to 33, capped at 30, which shifts the start to 20; with only 3 pages
        /// the indices are 0 to 2.
        /// </summary>
        private void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");

            // Up to index 5 the window is pinned to indices 0 to 9; beyond that it runs from five
            // below to four above the current index.
            _firstIndex = CurrentPage - 5;


            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;

            if (_lastIndex > Convert.ToInt32(this.ViewState["TotalPages"]))
            {
                _lastIndex = Convert.ToInt32(this.ViewState["TotalPages"]);
                _firstIndex = _lastIndex - 10;
            }

            // The start falls below zero both when CurrentPage is under 5 and when fewer than ten
            // pages exist after the shift, so it is clamped here.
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
        /// A page link's CommandArgument is taken as the new zero-based page index, and the list is
        /// bound again for it.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName.Equals("newPage"))
            {
                CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
                BindAllActivePodcastFroFrontEndListing();
            }
        }

        /// <summary>
        /// Runs for each link while doPaging binds, after CurrentPage is updated, and disables the
        /// link whose argument equals the current index as a string. Each bound item must contain a
        /// LinkButton with ID lbPaging or the comparison throws.
        /// </summary>
        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            LinkButton lnkbtnPage = (LinkButton)e.Item.FindControl("lbPaging");
            if (lnkbtnPage.CommandArgument == CurrentPage.ToString())
            {
                lnkbtnPage.Enabled = false;
            }
        }

        /// <summary>
        /// Steps back one page and rebinds, which also recomputes the button states and the link
        /// window.
        /// </summary>
        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            BindAllActivePodcastFroFrontEndListing();
        }

        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActivePodcastFroFrontEndListing();
        }
        /// <summary>
        /// Sets this page's title and the master page's meta tags; each looked-up ID must exist
        /// there with the cast type.
        /// </summary>
        private void AddMetaTags()
        {
            Page.Title = "Podcasts | DALTAVO India";

            HtmlMeta pgKeywords = (HtmlMeta)Master.FindControl("keywords1");
            pgKeywords.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta pgDescription = (HtmlMeta)Master.FindControl("description1");
            pgDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgOGTitle = (HtmlMeta)Master.FindControl("titleOG");
            pgOGTitle.Content = "Podcasts | DALTAVO India";

            HtmlMeta pgOGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            pgOGDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            pgTwitterDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterTitle = (HtmlMeta)Master.FindControl("titleTwitter");
            pgTwitterTitle.Content = "Podcasts | DALTAVO India";

            HtmlLink pgUrlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            pgUrlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta pgUrl = (HtmlMeta)Master.FindControl("url1");
            pgUrl.Content = Request.Url.AbsoluteUri;

            HtmlMeta pgUrlOG = (HtmlMeta)Master.FindControl("urlOG");
            pgUrlOG.Content = Request.Url.AbsoluteUri;
        }
    }
}
