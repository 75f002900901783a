/*
 * Lists conferences with a category filter, numbered paging and a testimonial strip. The first
 * request fills the header from content record 2, the category drop-down, page 0 of the list and
 * the testimonials. Postbacks from the drop-down, page links and previous and next buttons update
 * a page index held in view state and rebind only the list. Each rebind re-runs the query, pages
 * it 20 rows at a time through a PagedDataSource, and rebuilds a pager of up to ten page links.
 * Whether a CustomerID is in session decides the status flags sent to the data layer.
 */
using System;
using System.Data;
using Component;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace CyleVio
{
    public class Conferences : System.Web.UI.Page
    {
        Component.CMSData ObjCMSData = new Component.CMSData();
        SqlDataReader SqlReader;
        /// <summary>
        /// Shared by every listing bind; its page count is stored in view state for doPaging.
        /// </summary>
        PagedDataSource _PagedDataSource = new PagedDataSource();
        /// <summary>
        /// Window bounds recomputed by doPaging on each bind and not kept across requests.
        /// </summary>
        private int _firstIndex, _lastIndex;
        /// <summary>
        /// Rows per page; the pager's visibility check compares the row count against it too.
        /// </summary>
        int _pageSize = 20;

        protected HtmlGenericControl PnlBannerData;
        protected Literal ltrBanner1;
        protected Literal ltrBanner2;
        protected MidUserUserControlOfLogIn MidContent1;
        protected Literal ltrTitle;
        protected Literal ltrData;
        protected UpdatePanel UpdPnlConference;
        protected HtmlGenericControl pnlConferenceCategory;
        protected DropDownList DDConferenceCategory;
        protected HtmlGenericControl PnlConference;
        protected Repeater RptrConference;
        protected HtmlGenericControl PnlPaging;
        protected LinkButton lbPrevious;
        protected DataList rptPaging;
        protected LinkButton lbNext;
        protected HtmlGenericControl PnlTestinomial;
        protected Repeater RptrTestinomial;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Initial binding happens once; later postbacks rebind only the list through the
            // handlers.
            if (!Page.IsPostBack)
            {
                ObjCMSData.CMSID = 2;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                // filldata closes this reader after reading it.
                filldata(SqlReader);
                //will bind all the conference category in the dd
                BindAllActiveConferenceCategoryForDD();
                //will bind all the conferences
                BindAllActiveConferenceDataForFrontEndListing();
                // Testimonials are bound only on the first request.
                BindTop6ActiveTestimonialByDisplayOnConferences();
            }
        }
        /// <summary>
        /// Copies the content rows into the title, banners, body and meta tags; with several rows,
        /// the last row's values win. The title uses CMSTitleURL when non-empty, otherwise
        /// CMSTitle. A banner is built only when its image name is set. The panel shows if either
        /// image is set: with only SmallImg set, ltrBanner1 is filled and ltrBanner2 is left as it
        /// was. Empty Descriptions leave the body literal unchanged.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                if (SqlReader["CMSTitleURL"].ToString() != "")
                    ltrTitle.Text = SqlReader["CMSTitleURL"].ToString();
                else
                    ltrTitle.Text = SqlReader["CMSTitle"].ToString();
                if (SqlReader["SmallImg"].ToString() != "")
                    ltrBanner1.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner1Heading"].ToString() + "</h2><p>" + SqlReader["Banner1Punchline"].ToString() + "</p></div> </div>";
                if (SqlReader["LargeImg"].ToString() != "")
                    ltrBanner2.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner2Heading"].ToString() + "</h2><p>" + SqlReader["Banner2Punchline"].ToString() + "</p></div> </div>";
                if (SqlReader["SmallImg"].ToString() != "" || SqlReader["LargeImg"].ToString() != "")
                    PnlBannerData.Visible = true;
                else
                    PnlBannerData.Visible = false;
                if (SqlReader["Descriptions"].ToString() != "")
                    ltrData.Text = SqlReader["Descriptions"].ToString();
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
            }
            // The reader is closed here, so the caller must not read it again.
            SqlReader.Dispose();
            SqlReader.Close();
        }
        /// <summary>
        /// Fills the category drop-down, with ActiveStatus 0 for a session holding CustomerID and 1
        /// otherwise. The "Select Category" item with value "0" is inserted after binding, so it is
        /// at index 0, is selected by default, and becomes the category ID the listing sends.
        /// </summary>
        private void BindAllActiveConferenceCategoryForDD()
        {
            Component.ConferenceCategory ObjConferenceCategory = new Component.ConferenceCategory();
            if (Session["CustomerID"] != null)
                ObjConferenceCategory.ActiveStatus = 0;
            else
                ObjConferenceCategory.ActiveStatus = 1;
            ObjConferenceCategory.SelectAllActiveConferenceCategoryForDD(DDConferenceCategory, "ConferenceCategoryName", "ConferenceCategoryID");
            DDConferenceCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        protected void DDConferenceCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new category may have fewer pages, so paging restarts at index 0.
            CurrentPage = 0;
            BindAllActiveConferenceDataForFrontEndListing();
        }

        /// <summary>
        /// Queries the active conferences for the selected category, with flag 0 for signed-in
        /// sessions and 1 for anonymous ones. It then shows one page of results, or hides the list
        /// and pager when none come back.
        /// </summary>
        private void BindAllActiveConferenceDataForFrontEndListing()
        {
            Component.ConferenceData ObjConferenceData = new Component.ConferenceData();
            if (Session["CustomerID"] != null)
                ObjConferenceData.DisplayForUserOrPublic = 0;
            else
                ObjConferenceData.DisplayForUserOrPublic = 1;
            ObjConferenceData.ConferenceCategoryID = Convert.ToInt32(DDConferenceCategory.SelectedValue);
            DataSet DS = ObjConferenceData.SelectAllActiveConferenceDataForFrontEndListing();
            if (DS.Tables[0].Rows.Count > 0)
            {
                pnlConferenceCategory.Visible = true;
                DataTable dt = DS.Tables[0];
                // The default view is sliced into pages: 45 rows at 20 per page give PageCount 3,
                // and index 1 shows rows 20 to 39.
                _PagedDataSource.DataSource = dt.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // doPaging reads this view-state value, so it has to be stored before doPaging is
                // called.
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // Disabling previous and next at the ends keeps button clicks within the page
                // range.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrConference.DataSource = _PagedDataSource;
                RptrConference.DataBind();
                doPaging();
                RptrConference.Visible = true;
                PnlConference.Visible = true;
                // The pager appears only past one full page: 20 rows hide it and 21 rows show it.
                if (DS.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
            }
            else
            {
                // With no category chosen and nothing found, the category panel is hidden; with a
                // chosen category it stays shown, so the choice can be changed.
                if (DDConferenceCategory.SelectedValue == "0")
                    pnlConferenceCategory.Visible = false;
                else
                    pnlConferenceCategory.Visible = true;
                RptrConference.Visible = false;
                PnlConference.Visible = false;
                PnlPaging.Visible = false;
            }
            DS.Dispose();
            DS.Clear();
            ObjConferenceData = null;
        }
        /// <summary>
        /// Rebuilds the page-link rows: PageIndex holds the zero-based index used as the click
        /// argument, and PageText holds the one-based label. Up to ten links are shown around the
        /// current page.
        /// </summary>
        private void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");
            // Page 8 of 30 gives first 3 and last 13, so indices 3 to 12 with labels 4 to 13.
            _firstIndex = CurrentPage - 5;
            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;
            // When the window would pass the last page, it is shifted back: page 28 of 30 gives
            // last 30 and first 20.
            if (_lastIndex > Convert.ToInt32(ViewState["TotalPages"]))
            {
                _lastIndex = Convert.ToInt32(ViewState["TotalPages"]);
                _firstIndex = _lastIndex - 10;
            }
            // With fewer than ten pages, first would be negative: page 1 of 3 gives last 3 and
            // first clamped to 0, so labels 1 to 3.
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
        /// Zero-based current page held in view state so it persists across postbacks; 0 when
        /// unset. The stored value must be a boxed int, because it is cast directly.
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
            set { ViewState["_CurrentPage"] = value; }
        }
        /// <summary>
        /// View-state-backed int read through Convert.ToInt32, 0 when absent.
        /// </summary>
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
            set { ViewState["_FirstIndex"] = value; }
        }
        /// <summary>
        /// Same pattern as fistIndex, under the "_LastIndex" key.
        /// </summary>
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
            set { ViewState["_LastIndex"] = value; }
        }
        /// <summary>
        /// Only the "newPage" command changes the page; its argument is parsed as the zero-based
        /// index before rebinding.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            if (e.CommandName.Equals("newPage"))
            {
                CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
                BindAllActiveConferenceDataForFrontEndListing();
            }
        }

        /// <summary>
        /// Disables the link whose command argument text matches the current index, so the current
        /// page is not clickable. Each item must contain a LinkButton with the ID lbPaging, or the
        /// cast result is null and setting Enabled throws.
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
        /// Moves back one page and rebinds; the listing bind disables this button on the first
        /// page.
        /// </summary>
        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            BindAllActiveConferenceDataForFrontEndListing();
        }
        /// <summary>
        /// Moves forward one page and rebinds; the listing bind disables this button on the last
        /// page.
        /// </summary>
        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActiveConferenceDataForFrontEndListing();
        }
        /// <summary>
        /// Binds the testimonial rows from the data layer, and hides both the repeater and its
        /// panel when none come back.
        /// </summary>
        private void BindTop6ActiveTestimonialByDisplayOnConferences()
        {
            Component.TestimonialData ObjTestimonialData = new Component.TestimonialData();
            DataSet DS = ObjTestimonialData.SelectTop6ActiveTestimonialByDisplayOnConferences();
            if (DS.Tables[0].Rows.Count > 0)
            {
                RptrTestinomial.DataSource = DS.Tables[0];
                RptrTestinomial.DataBind();
                RptrTestinomial.Visible = true;
                PnlTestinomial.Visible = true;
            }
            else
            {
                RptrTestinomial.Visible = false;
                PnlTestinomial.Visible = false;
            }
            DS.Dispose();
            DS.Clear();
            ObjTestimonialData = null;
        }
        /// <summary>
        /// Fills the page title and the master page's keyword, description, Open Graph and Twitter
        /// tags. The canonical and URL tags are set to the current absolute URI. A missing control
        /// ID makes the assignment throw.
        /// </summary>
        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions, string MetaSchema)
        {
            Page.Title = MetaTitle;
            System.Web.UI.HtmlControls.HtmlMeta keywords = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("keywords1");
            keywords.Content = MetaKeywords;
            System.Web.UI.HtmlControls.HtmlMeta description = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("description1");
            description.Content = MetaDescriptions;

            System.Web.UI.HtmlControls.HtmlMeta titleOG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("titleOG");
            titleOG.Content = MetaTitle;
            System.Web.UI.HtmlControls.HtmlMeta descriptionOG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("descriptionOG");
            descriptionOG.Content = MetaDescriptions;

            System.Web.UI.HtmlControls.HtmlMeta descriptiontwitter = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptiontwitter.Content = MetaDescriptions;

            System.Web.UI.HtmlControls.HtmlMeta titleTwitter = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = MetaTitle;

            System.Web.UI.HtmlControls.HtmlLink urlCanonical = (System.Web.UI.HtmlControls.HtmlLink)Master.FindControl("urlCanonical1");
            urlCanonical.Href = Request.Url.AbsoluteUri;

            System.Web.UI.HtmlControls.HtmlMeta url = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;

            System.Web.UI.HtmlControls.HtmlMeta urlOG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
            // A non-empty schema goes out verbatim as a startup script under the key "callfn"
            // without added script tags, so the stored text must include its own.
            if (MetaSchema != "")
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "callfn", MetaSchema, false);
        }
    }
}
