/*
 * Lists conclusion papers with a category filter and numbered paging. The first request fills the
 * page header from content record 4, fills the category drop-down and binds page 0 of the list.
 * Later postbacks from the drop-down, the page-number links and the previous and next buttons
 * change the page index kept in view state and rebind the list. Each rebind runs the query again
 * and slices the result into pages of 20 with a PagedDataSource, then rebuilds the numbered pager
 * around the current page. Signed-in visitors, identified by a CustomerID in session, are queried
 * with different flags from anonymous ones.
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
    public class ConclusionPapers1 : System.Web.UI.Page
    {
        Component.CMSData ObjCMSData = new Component.CMSData();
        SqlDataReader SqlReader;
        /// <summary>
        /// Reused by each listing bind; its page count is copied to view state for doPaging to
        /// read.
        /// </summary>
        PagedDataSource _PagedDataSource = new PagedDataSource();
        /// <summary>
        /// Window bounds that doPaging recomputes on every bind; they are fields only, not kept
        /// between requests.
        /// </summary>
        private int _firstIndex, _lastIndex;
        /// <summary>
        /// The pager visibility check below also reads it.
        /// </summary>
        int _pageSize = 20;

        protected HtmlGenericControl PnlBannerData;
        protected Literal ltrBanner1;
        protected Literal ltrBanner2;
        protected MidUserUserControlOfLogIn MidContent1;
        protected Literal ltrTitle;
        protected Literal ltrData;
        protected UpdatePanel UpdPnlConclusionPaper;
        protected HtmlGenericControl PnlConclusionPaperCategory;
        protected DropDownList DDConclusionPaperCategory;
        protected HtmlGenericControl PnlConclusionPaper;
        protected Repeater RptrConclusionPaper;
        protected HtmlGenericControl PnlPaging;
        protected LinkButton lbPrevious;
        protected DataList rptPaging;
        protected LinkButton lbNext;
        protected Literal ltrDataEmpty;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header, drop-down and first page are bound once; postbacks rebind the list only
            // through the event handlers below.
            if (!Page.IsPostBack)
            {
                ObjCMSData.CMSID = 4;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                // filldata closes this reader once its rows are read.
                filldata(SqlReader);
                //will bind all the conclusion paper category in the dd
                BindAllAllActiveConclusionPaperCategoryForDD();
                //will bind all the conclusion paper
                BindAllActiveConclusionPaperDataForFrontEndListing();
            }
        }
        /// <summary>
        /// Fills the title, banners, body text and meta tags from the content rows; with several
        /// rows, the last row's values win. The title prefers CMSTitleURL and falls back to
        /// CMSTitle. Each banner's markup is built only when its image name is non-empty. The
        /// banner panel shows when at least one image is set: with only LargeImg set, ltrBanner2 is
        /// filled, ltrBanner1 is left as it was, and the panel is visible. Descriptions overwrite
        /// the body literal only when non-empty.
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
            // The reader is closed here, so Page_Load must not read it again.
            SqlReader.Dispose();
            SqlReader.Close();
        }

        /// <summary>
        /// Fills the category drop-down through the data layer. Signed-in visitors get ActiveStatus
        /// 0 and the session's CustomerType; anonymous visitors get 1 and an empty string. A
        /// signed-in session is expected to hold CustomerType as well, because ToString is called
        /// on it directly.
        /// </summary>
        private void BindAllAllActiveConclusionPaperCategoryForDD()
        {
            Component.ConclusionPaperCategory ObjConclusionPaperCategory = new Component.ConclusionPaperCategory();
            if (Session["CustomerID"] != null)
            {
                ObjConclusionPaperCategory.ActiveStatus = 0;
                ObjConclusionPaperCategory.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjConclusionPaperCategory.ActiveStatus = 1;
                ObjConclusionPaperCategory.UpdatedBy = "";
            }
            ObjConclusionPaperCategory.SelectAllAllActiveConclusionPaperCategoryForDD(DDConclusionPaperCategory, "ConclusionPaperCategoryName", "ConclusionPaperCategoryID");
            // The placeholder is inserted after binding, so it sits at index 0, is the default
            // selection, and makes the listing pass 0 as the category ID.
            DDConclusionPaperCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        protected void DDConclusionPaperCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A different category can have fewer pages, so the index is reset to 0 before
            // rebinding.
            CurrentPage = 0;
            BindAllActiveConclusionPaperDataForFrontEndListing();
        }

        /// <summary>
        /// Queries the active papers for the selected category, using the same signed-in and
        /// anonymous flags as the drop-down. It then shows one page of them, or the not-found state
        /// when no rows come back.
        /// </summary>
        private void BindAllActiveConclusionPaperDataForFrontEndListing()
        {
            Component.ConclusionPaperData ObjConclusionPaperData = new Component.ConclusionPaperData();
            if (Session["CustomerID"] != null)
            {
                ObjConclusionPaperData.DisplayForUserOrPublic = 0;
                ObjConclusionPaperData.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjConclusionPaperData.DisplayForUserOrPublic = 1;
                ObjConclusionPaperData.UpdatedBy = "";
            }
            ObjConclusionPaperData.ConclusionPaperCategoryID = Convert.ToInt32(DDConclusionPaperCategory.SelectedValue);
            DataSet DS = ObjConclusionPaperData.SelectAllActiveConclusionPaperDataForFrontEndListing();
            if (DS.Tables[0].Rows.Count > 0)
            {
                DataTable dt = DS.Tables[0];
                // The default view is sliced by page: with 45 rows and page size 20, PageCount is
                // 3, and index 2 shows rows 40 to 44.
                _PagedDataSource.DataSource = dt.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // doPaging reads TotalPages from view state, so it must be stored before doPaging
                // is called.
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // Previous and next are disabled at the ends, which keeps those buttons from
                // stepping outside the page range.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrConclusionPaper.DataSource = _PagedDataSource;
                RptrConclusionPaper.DataBind();
                doPaging();
                RptrConclusionPaper.Visible = true;
                PnlConclusionPaper.Visible = true;
                PnlConclusionPaperCategory.Visible = true;
                // The pager shows only when rows exceed one page: 20 rows give one page and a
                // hidden pager, 21 rows give two pages.
                if (DS.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
                // Clears any not-found message left over from an earlier bind.
                ltrDataEmpty.Text = "";
            }
            else
            {
                // With the placeholder selected, the category panel keeps its prior visibility;
                // with a real category it is shown, so another category can still be picked.
                if (DDConclusionPaperCategory.SelectedValue == "0")
                    RptrConclusionPaper.Visible = false;
                else
                    PnlConclusionPaperCategory.Visible = true;
                RptrConclusionPaper.Visible = false;
                PnlConclusionPaper.Visible = false;
                PnlPaging.Visible = false;

          
                // Not-found markup shown in place of the list.
                ltrDataEmpty.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='https://www.site.example/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''></div><div class='msg_fst'><p class='hJKWmk'><b>Data Not Found.</b></p></div></div></div>";

            }
            DS.Dispose();
            DS.Clear();
            ObjConclusionPaperData = null;
        }
        /// <summary>
        /// Builds the rows for the numbered pager. PageIndex is the zero-based index sent back with
        /// a click, and PageText is the one-based label. The window covers up to ten pages around
        /// the current one, pulled back from the end and clamped at 0.
        /// </summary>
        private void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");
            // Page 7 of 20 gives first 2 and last 12, so indices 2 to 11 with labels 3 to 12.
            _firstIndex = CurrentPage - 5;
            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;
            // Near the end the window is pulled back: page 18 of 20 caps last at 20 and sets first
            // to 10, giving indices 10 to 19.
            if (_lastIndex > Convert.ToInt32(ViewState["TotalPages"]))
            {
                _lastIndex = Convert.ToInt32(ViewState["TotalPages"]);
                _firstIndex = _lastIndex - 10;
            }
            // With few pages, first goes negative and is clamped: page 2 of 4 gives last 4 and
            // first 0, so indices 0 to 3.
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
        /// Zero-based page index kept in view state so it survives postbacks; it reads 0 when never
        /// set. The stored value must be a boxed int because of the direct cast.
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
        /// View-state-backed int that reads 0 when absent; Convert.ToInt32 accepts any convertible
        /// stored value.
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
        /// Handles pager clicks with the command name "newPage", parsing the argument as the
        /// zero-based page index; other command names do nothing.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {
            if (e.CommandName.Equals("newPage"))
            {
                CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
                BindAllActiveConclusionPaperDataForFrontEndListing();
            }
        }

        /// <summary>
        /// Disables the link whose command argument text equals the current index, e.g. "3" when
        /// CurrentPage is 3, so the current page cannot be clicked. Each item must contain a
        /// LinkButton with the ID lbPaging.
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
        /// Steps back one page and rebinds; the listing bind disables this button on the first
        /// page.
        /// </summary>
        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            BindAllActiveConclusionPaperDataForFrontEndListing();
        }
        /// <summary>
        /// Steps forward one page and rebinds; the listing bind disables this button on the last
        /// page.
        /// </summary>
        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActiveConclusionPaperDataForFrontEndListing();
        }

        /// <summary>
        /// Sets the page title, keyword and description tags, and their Open Graph and Twitter
        /// copies in the master page. The canonical link and both URL tags point at the current
        /// absolute URI. Every looked-up ID must exist in the master page with the cast type.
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



            // A non-empty schema is registered verbatim under the key "callfn" with addScriptTags
            // false, so the stored text needs its own script element.
            if (MetaSchema != "")
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "callfn", MetaSchema, false);
        }
    }
}
