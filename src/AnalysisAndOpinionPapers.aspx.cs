/*
 * Lists analysis and opinion papers, thirty to a page, with a category filter beneath a
 * CMS-managed title, banners and intro text. On first load it fills that block and the meta tags
 * from one CMS record. It then fills the category dropdown with a leading "Select Category" item
 * of value 0 and binds the listing for that selection. The current page index lives in view state;
 * the dropdown, the numbered pager and the Previous and Next buttons each change it and rebind.
 * Each rebind stores the page count in view state before doPaging builds the window of page
 * numbers.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
namespace CyleVio
{
    public partial class AnalysisAndOpinionPapers : System.Web.UI.Page
    {
        System.Data.SqlClient.SqlDataReader SqlReader;
        Component.CMSData ObjCMSData = new Component.CMSData();
        private PagedDataSource _PagedDataSource = new PagedDataSource();
        /// <summary>
        /// Rows per page, and also the row count above which the pager panel is shown.
        /// </summary>
        private int _pageSize = 30;
        /// <summary>
        /// Recomputed by doPaging on every bind as the half-open range of zero-based page indexes
        /// shown in the pager.
        /// </summary>
        private int _firstIndex;
        private int _lastIndex;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ObjCMSData.CMSID = 5;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                filldata(SqlReader);
                // The dropdown must be filled before the listing binds, because the listing parses
                // its SelectedValue, which is the "0" placeholder on first load.
                BindDdAnalysisAndOpinionPaperCategory();
                BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
            }
        }
        /// <summary>
        /// The title prefers CMSTitleURL and falls back to CMSTitle. Each banner's HTML is built
        /// only when its image column is non-empty, and the banner panel is shown if either image
        /// exists. An empty description leaves ltrData as it was. With several rows, later rows
        /// overwrite earlier ones.
        /// </summary>
        void filldata(System.Data.SqlClient.SqlDataReader SqlReader)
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
                /***********META DATA*******************/
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
                /***********META DATA*******************/
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }

        void BindDdAnalysisAndOpinionPaperCategory()
        {
            Component.AnalysisAndOpinionPaperCategory ObjAnalysisAndOpinionPaperCategory = new Component.AnalysisAndOpinionPaperCategory();
            // Signed-in visitors send status 0 and their CustomerType, so Session["CustomerType"]
            // must be set whenever CustomerID is; anonymous visitors send 1 and an empty string.
            if (Session["CustomerID"] != null)
            {
                ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 0;
                ObjAnalysisAndOpinionPaperCategory.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjAnalysisAndOpinionPaperCategory.ActiveStatus = 1;
                ObjAnalysisAndOpinionPaperCategory.UpdatedBy = "";
            }
           
            ObjAnalysisAndOpinionPaperCategory.SelectAllActiveAnalysisAndOpinionPaperCategoryForDD(DDAnalysisAndOpinionPaperCategory, "AnalysisAndOpinionPaperCategoryName", "AnalysisAndOpinionPaperCategoryID");
            // Inserted at index 0 after binding, so it becomes the default selection. Its value 0
            // is what the listing sends as the category ID when nothing is picked, and what the
            // empty-result branch checks.
            DDAnalysisAndOpinionPaperCategory.Items.Insert(0, new ListItem("Select Category", "0"));
        }

        protected void DDAnalysisAndOpinionPaperCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resets to the first page, so a page index from the previous filter is not applied to
            // the new, possibly shorter, result.
            CurrentPage = 0;
            BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
        }

        void BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing()
        {
            Component.AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new Component.AnalysisAndOpinionPaperData();
            // The same signed-in versus anonymous split as the category dropdown: mode 0 plus
            // CustomerType, or mode 1 plus an empty string.
            if (Session["CustomerID"] != null)
            {
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;
                ObjAnalysisAndOpinionPaperData.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
                ObjAnalysisAndOpinionPaperData.UpdatedBy = "";
            }
            ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(DDAnalysisAndOpinionPaperCategory.SelectedValue);
            DataSet Dataset = ObjAnalysisAndOpinionPaperData.SelectAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
            if (Dataset.Tables[0].Rows.Count > 0)
            {
                DataTable dt = Dataset.Tables[0];
                _PagedDataSource.DataSource = dt.DefaultView;
                _PagedDataSource.AllowPaging = true;
                _PagedDataSource.PageSize = _pageSize;
                // The page count stored next is read by doPaging, so it must be saved before
                // doPaging runs. For example, 65 rows at 30 per page give a PageCount of 3.
                _PagedDataSource.CurrentPageIndex = CurrentPage;
                this.ViewState["TotalPages"] = _PagedDataSource.PageCount;
                // Disabling Previous on the first page and Next on the last keeps those buttons
                // from moving CurrentPage outside 0 to PageCount−1.
                lbPrevious.Enabled = !_PagedDataSource.IsFirstPage;
                lbNext.Enabled = !_PagedDataSource.IsLastPage;
                RptrAnalysisAndOpinionPaper.DataSource = _PagedDataSource;
                RptrAnalysisAndOpinionPaper.DataBind();
                doPaging();
                RptrAnalysisAndOpinionPaper.Visible = true;
                PnlAnalysisAndOpinionPaperCategory.Visible = true;
                // The pager appears only when the rows fill more than one page of _pageSize.
                if (Dataset.Tables[0].Rows.Count > _pageSize)
                    PnlPaging.Visible = true;
                else
                    PnlPaging.Visible = false;
                ltrDataEmpty.Text = "";
            }
            else
            {
                // With no category chosen, the listing just stays hidden. With a category chosen,
                // the filter panel is made visible so the visitor can pick another category after
                // an empty result.
                if (DDAnalysisAndOpinionPaperCategory.SelectedValue == "0")
                    RptrAnalysisAndOpinionPaper.Visible = false;
                else
                    PnlAnalysisAndOpinionPaperCategory.Visible = true;
                RptrAnalysisAndOpinionPaper.Visible = false;
                PnlPaging.Visible = false;
                ltrDataEmpty.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='https://test.contoso-research.example/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''></div><div class='msg_fst'><p class='hJKWmk'><b>Data Not Found.</b></p></div></div></div>";
            }
            Dataset.Dispose();
            Dataset.Clear();
            ObjAnalysisAndOpinionPaperData = null;
        }

        /// <summary>
        /// Builds a table of up to ten pager entries around CurrentPage, with PageIndex zero-based
        /// and PageText one-based. Pages up to 5 get the window 0–9, and higher pages get
        /// CurrentPage−5 to CurrentPage+4. A window running past TotalPages is shifted back to end
        /// at the last page and clipped at 0. Page 8 of 20 gives indexes 3–12 (texts 4–13), page 18
        /// of 20 gives 10–19, and page 2 of 4 gives 0–3.
        /// </summary>
        private void doPaging()
        {
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("PageIndex");  //Start from 0
            dt.Columns.Add("PageText");  // Start from 1

            _firstIndex = CurrentPage - 5;
            if (CurrentPage > 5)
                _lastIndex = CurrentPage + 5;
            else
                _lastIndex = 10;

            // Check last page is greater than total page then reduced it 
            // to total no. of page is last index
            if (_lastIndex > Convert.ToInt32(ViewState["TotalPages"]))
            {
                _lastIndex = Convert.ToInt32(ViewState["TotalPages"]);
                _firstIndex = _lastIndex - 10;
            }

            // Clamps the start for small page counts; for example, TotalPages 4 leaves _firstIndex
            // at −6 before this line.
            if (_firstIndex < 0)
                _firstIndex = 0;

            // Now creating page number based on above first and last page index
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
        /// The zero-based page index kept in view state across postbacks. It reads as 0 when
        /// nothing has been stored, as on first load.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                // look for current page in viewstate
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

        /// <summary>
        /// Stores an int in ViewState under "_FirstIndex" and reads 0 when the entry is absent.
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
            set
            {
                ViewState["_FirstIndex"] = value;
            }
        }


        /// <summary>
        /// Stores an int in ViewState under "_LastIndex" and reads 0 when the entry is absent.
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
            set
            {
                ViewState["_LastIndex"] = value;
            }

        }
        /// <summary>
        /// Only the "newPage" command changes pages. Its argument is parsed as the new zero-based
        /// CurrentPage before the listing is rebound.
        /// </summary>
        protected void rptPaging_ItemCommand1(object source, DataListCommandEventArgs e)
        {
            if (!e.CommandName.Equals("newPage"))
                return;
            CurrentPage = Convert.ToInt32(e.CommandArgument.ToString());
            BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
        }
        /// <summary>
        /// Disables the entry whose CommandArgument string equals the current page, so the page
        /// being viewed shows as an inactive pager link.
        /// </summary>
        protected void rptPaging_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
            LinkButton lnkbtnPage = (LinkButton)e.Item.FindControl("lbPaging");
            if (lnkbtnPage.CommandArgument != CurrentPage.ToString())
                return;
            lnkbtnPage.Enabled = false;
        }
        /// <summary>
        /// Steps one page back and rebinds; the disabled state set during binding keeps this from
        /// running on the first page.
        /// </summary>
        protected void lbPrevious_Click1(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
        }
        /// <summary>
        /// Steps one page forward and rebinds; the button is disabled on the last page.
        /// </summary>
        protected void lbNext_Click1(object sender, EventArgs e)
        {
            CurrentPage += 1;
            BindAllActiveAnalysisAndOpinionPaperDataForFrontEndListing();
        }
        /// <summary>
        /// Fills the master page's head tags from the CMS record. The title goes to the page, Open
        /// Graph and Twitter titles, the description to all three description tags, and the
        /// request's AbsoluteUri to the canonical and URL tags. A non-empty MetaSchema is
        /// registered with addScriptTags false, so it is written out verbatim and must include its
        /// own script element.
        /// </summary>
        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions, string MetaSchema)
        {
            this.Page.Title = MetaTitle;

            HtmlMeta keyword = (HtmlMeta)Master.FindControl("keywords1");
            keyword.Content = MetaKeywords;

            HtmlMeta Description = (HtmlMeta)Master.FindControl("description1");
            Description.Content = MetaDescriptions;

            HtmlMeta TitleOG = (HtmlMeta)Master.FindControl("titleOG");
            TitleOG.Content = MetaTitle;

            HtmlMeta DescriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            DescriptionOG.Content = MetaDescriptions;

            HtmlMeta Descriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");

            Descriptiontwitter.Content = MetaDescriptions;

            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = MetaTitle;

            HtmlLink urlcanonical1 = (HtmlLink)Master.FindControl("urlCanonical1");
            urlcanonical1.Href = Request.Url.AbsoluteUri;

            HtmlMeta url1 = (HtmlMeta)Master.FindControl("url1");
            url1.Content = Request.Url.AbsoluteUri;

            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
            //Doc Property
            if (MetaSchema != "")
                ScriptManager.RegisterStartupScript(this, typeof(Page), "callfn", MetaSchema, false);
        }

    }
}
