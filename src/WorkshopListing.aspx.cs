/*
 * Renders the public workshop listing: a page-content record with banners, body text and meta
 * tags, a category drop-down, and a paged repeater of workshops. On first load it fills the
 * content, then the drop-down, then the listing, which reads the drop-down's selected value. The
 * current page index lives in view state. Changing category, clicking a page number, or
 * Previous/Next adjusts that index and rebinds the listing, which in turn rebuilds the numbered
 * page links through doPaging. Whether a customer is logged in changes the flags sent to the
 * category and workshop queries.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace CyleVio
{
    public partial class WorkshopListing : System.Web.UI.Page
    {
        Component.CMSData ObjCMSData = new Component.CMSData();
        SqlDataReader SqlReader;
        /// <summary>
        /// Wraps the workshop table so only the current page of rows is bound; it is recreated on
        /// each request and configured in BindAllActiveWorkshopDataForFrontEndListing.
        /// </summary>
        PagedDataSource _PagedDataSource = new PagedDataSource();
        /// <summary>
        /// Rows per page; also the row count that must be exceeded before the paging controls are
        /// shown.
        /// </summary>
        int _pageSize = 20;
        /// <summary>
        /// Bounds of the window of page links, recomputed by doPaging on every call.
        /// </summary>
        int _firstIndex;
        int _lastIndex;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The content record with CMSID 3 supplies the title, banners, body and meta tags
                // set in filldata.
                ObjCMSData.CMSID = 3;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                filldata(SqlReader);

                // The drop-down must be filled before the listing, because the listing reads its
                // SelectedValue to filter by category.
                BindAllWorkshopCategoryForDD();
                BindAllActiveWorkshopDataForFrontEndListing();
            }
        }

        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                // CMSTitleURL is shown as the heading when non-empty; otherwise CMSTitle is used.
                if (SqlReader["CMSTitleURL"].ToString() != "")
                    ltrTitle.Text = SqlReader["CMSTitleURL"].ToString();
                else
                    ltrTitle.Text = SqlReader["CMSTitle"].ToString();
                if (SqlReader["SmallImg"].ToString() != "")
                    ltrBanner1.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner1Heading"].ToString() + "</h2><p>" + SqlReader["Banner1Punchline"].ToString() + "</p></div> </div>";
                if (SqlReader["LargeImg"].ToString() != "")
                    ltrBanner2.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner2Heading"].ToString() + "</h2><p>" + SqlReader["Banner2Punchline"].ToString() + "</p></div> </div>";
                // The banner block is visible if either image exists, while each banner's markup
                // is built only when its own image is present.
                if (SqlReader["SmallImg"].ToString() != "" || SqlReader["LargeImg"].ToString() != "")
                    PnlBannerData.Visible = true;
                else
                    PnlBannerData.Visible = false;
                // An empty description leaves the literal's existing content unchanged.
                if (SqlReader["Descriptions"].ToString() != "")
                    ltrData.Text = SqlReader["Descriptions"].ToString();
                // Meta tags are applied once for each row read.
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
            }   
            SqlReader.Dispose();
            SqlReader.Close();
        }

        private void BindAllWorkshopCategoryForDD()
        {
            Component.WorkshopCategory ObjWorkshopCategory = new Component.WorkshopCategory();
            // Logged-in customers send ActiveStatus 0 and others send 1.
            if (Session["CustomerID"] != null)
                ObjWorkshopCategory.ActiveStatus = 0;
            else
                ObjWorkshopCategory.ActiveStatus = 1;
            ObjWorkshopCategory.SelectAllWorkshopCategoryForDD(DDWorkshopCategory, "WorkshopCategoryName", "WorkshopCategoryID");
            // Inserted after binding so the placeholder, with value 0, sits above the bound items;
            // 0 is what the listing sends as WorkshopCategoryID while the placeholder is selected.
            DDWorkshopCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        protected void DDWorkshopCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets to the first page so an index left from the previous category cannot exceed
            // the new page count.
            CurrentPage = 0;
            BindAllActiveWorkshopDataForFrontEndListing();
        }

        private void BindAllActiveWorkshopDataForFrontEndListing()
        {
            Component.WorkshopData ObjWorkshopData = new Component.WorkshopData();
            if (Session["CustomerID"] != null)
                ObjWorkshopData.DisplayForUserOrPublic = 0;
            else
                ObjWorkshopData.DisplayForUserOrPublic =  1;
            // Convert.ToInt32 of the selected value; the placeholder gives 0.
            ObjWorkshopData.WorkshopCategoryID = Convert.ToInt32(DDWorkshopCategory.SelectedValue);
            DataSet ds = ObjWorkshopData.SelectAllActiveWorkshopDataForFrontEndListing();
            if (ds.Tables[0].Rows.Count > 0)
            {
                pnlWorkshopCategory.Visible = true;
                DataTable table = ds.Tables[0];
                _PagedDataSource.DataSource = table.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                // PageCount is saved for doPaging, which runs later in this same call; e.g. 45
                // rows at 20 per page give 3 pages.
                ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // Previous is disabled on the first page and Next on the last, so these buttons
                // cannot step outside the page range.
                this.lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                this.lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrWorkshop.DataSource = _PagedDataSource;
                RptrWorkshop.DataBind();
                doPaging();
                RptrWorkshop.Visible = true;
                PnlWorkshop.Visible = true;
                // The paging strip appears only when rows exceed one page: 45 rows show it,
                // exactly 20 do not.
                if (ds.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
            }
            else
            {
                // With no rows, the category selector is hidden only while the placeholder is
                // chosen. After picking a category with no workshops it stays visible so another
                // can be chosen.
                if(DDWorkshopCategory.SelectedValue=="0")
                    pnlWorkshopCategory.Visible = false;
                else
                    pnlWorkshopCategory.Visible = true;
                RptrWorkshop.Visible = false;
                PnlWorkshop.Visible = false;
                PnlPaging.Visible = false;
            }
            ds.Dispose();
            ds.Clear();
            ObjWorkshopData = null;
        }

        private void doPaging()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");
            dt.Columns.Add("PageText");

            // Shows up to ten page links around the current page. With 30 pages and current page
            // 12 this gives indexes 7 to 16, labelled 8 to 17. At page 28 the end is clamped to 30
            // and the start moved back to 20. With 3 pages and page 0 the start goes negative and
            // is clamped to 0, giving indexes 0 to 2.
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
                // PageIndex holds the zero-based index and PageText the one-based label shown to
                // the user.
                dr[0] = i;
                dr[1] = i + 1;
                dt.Rows.Add(dr);
            }

            rptPaging.DataSource = dt;
            rptPaging.DataBind();
        }

        /// <summary>
        /// Zero-based page index kept in view state so it survives postbacks; a missing entry reads
        /// as 0.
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
            set
            {
                ViewState["_FirstIndex"] = value;

            }
        }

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
            set
            {
                ViewState["_LastIndex"] = value;
            }
        }
        
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            // Only the newPage command changes the page; its argument is parsed as the new page
            // index.
            if (!e.CommandName.Equals("newPage"))
                return;
            CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
            BindAllActiveWorkshopDataForFrontEndListing();
        }

        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            LinkButton lnkPage = (LinkButton)e.Item.FindControl("lbPaging");
            // The link whose argument matches the current page is disabled, so the current page
            // number is not clickable.
            if (lnkPage.CommandArgument != CurrentPage.ToString())
                return;
            lnkPage.Enabled = false;
        }

        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            // The listing bind disables this button on the first page, which keeps the index from
            // going below zero.
            CurrentPage -= 1;
            BindAllActiveWorkshopDataForFrontEndListing();
        }

        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActiveWorkshopDataForFrontEndListing();
        }

        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions, string MetaSchema)
        {
            // Copies the title and description into the page title and the master page's Open
            // Graph and Twitter tags, and copies the current absolute URL into the canonical link
            // and URL tags.
            this.Page.Title = MetaTitle;
            HtmlMeta keywords = (HtmlMeta)Master.FindControl("keywords1");
            keywords.Content = MetaKeywords;

            HtmlMeta description = (HtmlMeta)Master.FindControl("description1");
            description.Content = MetaDescriptions;

            HtmlMeta titleOG = (HtmlMeta)Master.FindControl("titleOG");
            titleOG.Content = MetaTitle;

            HtmlMeta descriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            descriptionOG.Content = MetaDescriptions;

            HtmlMeta descriptionTwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptionTwitter.Content = MetaDescriptions;

            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = MetaTitle;

            HtmlLink urlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            urlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta url = (HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;

            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;

            // A non-empty schema is emitted as a startup script exactly as stored; with
            // addScriptTags false, the stored value must supply its own script tags.
            if (MetaSchema != "")
                ScriptManager.RegisterStartupScript(this, typeof(Page), "callfn", MetaSchema, false);
        }
    }
}
