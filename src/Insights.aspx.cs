/*
 * Renders an insights page. On the first request it reads one CMS record to fill two banners and
 * the page's meta tags. It then binds two repeaters from one data set: the first table holds
 * analysis papers and the second holds conclusion papers. Each item carries a wishlist button;
 * ItemDataBound picks a filled or hollow heart for a signed-in customer, and ItemCommand adds or
 * removes the item and redirects back to the same URL with a one-time session message that
 * Page_Load shows and clears. A visitor with no CustomerID in session gets a sign-in overlay
 * instead.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Component;
using System.Data.SqlClient;
using System.Text;

namespace CyleVio
{
    /// <summary>
    /// The protected fields below are bound by ID to the controls in the page markup.
    /// </summary>
    public class Insights : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load sets CMSID on this object right before calling SelectCMSDataByCMSID.
        /// </summary>
        CMSData ObjCMSData = new CMSData();
        /// <summary>
        /// Holds the open reader only between the select in Page_Load and filldata, which reads it
        /// to the end and releases it.
        /// </summary>
        SqlDataReader SqlReader;

        protected HtmlGenericControl PnlBannerData;
        protected Literal ltrBanner1;
        protected Literal ltrBanner2;
        /// <summary>
        /// User control that shows its own panel only to signed-in visitors; this page sets nothing
        /// on it.
        /// </summary>
        protected MidUserUserControlOfLogIn MidContent1;
        protected HtmlGenericControl PnlAnalysisAndOpinionPaper;
        protected UpdatePanel UpdPnlAnalysisAndOpinionPaper;
        protected Literal ltrAnalysisPaper;
        protected Repeater RptrAnalysisAndOpinionPaper;
        protected HtmlGenericControl PnlConclusionPaper;
        protected Literal ltrConclusionPaper;
        protected Repeater RptrConclusionPaper;
        protected Literal ltrData;
        /// <summary>
        /// The member control and the three right-side banner controls are only declared here; this
        /// page sets nothing on them.
        /// </summary>
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;

        /// <summary>
        /// All loading happens on the first GET. A postback from a wishlist button skips this block
        /// and is handled by an ItemCommand handler, which redirects to a fresh GET on success.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Selects the CMS record that supplies this page's banner and meta content; the ID
                // is fixed for this page.
                ObjCMSData.CMSID = 9;
                SqlReader = ObjCMSData.SelectCMSDataByCMSID();
                // filldata consumes the reader and releases it, so SqlReader is not usable after
                // this call.
                filldata(SqlReader);
                // Binding runs before the messages below and never touches ltrAnalysisPaper or
                // ltrConclusionPaper, so a message set afterwards stays.
                BindTop5ActiveAnalysisAndOpinionPaperDataForInsight();

                // One-time message left by RptrAnalysisAndOpinionPaper_ItemCommand before its
                // redirect. It is shown once and removed, so a reload does not repeat it.
                if (Session["FrontMsgForAnalysisPaperWishList"] != null)
                {
                    ltrAnalysisPaper.Text = Session["FrontMsgForAnalysisPaperWishList"].ToString();
                    Session["FrontMsgForAnalysisPaperWishList"] = null;
                    Session.Remove("FrontMsgForAnalysisPaperWishList");
                }
                // Same one-time pattern for the conclusion section, under its own key so each
                // section can carry a message independently.
                if (Session["FrontMsgForConclusionPaperWishList"] != null)
                {
                    ltrConclusionPaper.Text = Session["FrontMsgForConclusionPaperWishList"].ToString();
                    Session["FrontMsgForConclusionPaperWishList"] = null;
                    Session.Remove("FrontMsgForConclusionPaperWishList");
                }
            }
        }

        /// <summary>
        /// Reads every row of the reader. Each row overwrites the banner literals and meta tags, so
        /// with several rows the last row wins for those. With no rows nothing is set: the banner
        /// panel keeps its markup visibility and no meta tags are written.
        /// </summary>
        private void filldata(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                // An empty SmallImg leaves ltrBanner1 unchanged. Otherwise the markup points at
                // that file name in the fixed PageBannerImage folder, with CMSTitle as title,
                // CMSTitleURL as alt text, and the first heading and punchline.
                if (SqlReader["SmallImg"].ToString() != "")
                    ltrBanner1.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["SmallImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner1Heading"].ToString() + "</h2><p>" + SqlReader["Banner1Punchline"].ToString() + "</p></div> </div>";
                // Same for the second banner, using LargeImg and the Banner2 heading and
                // punchline.
                if (SqlReader["LargeImg"].ToString() != "")
                    ltrBanner2.Text = "<div class='BnrAbtMvrAbtMbr'> <div class='BnrAbtmnvrSwnAtrrMvr'><img src='/GalveNex/PageBannerImage/" + SqlReader["LargeImg"].ToString() + "' title='" + SqlReader["CMSTitle"].ToString() + "' alt='" + SqlReader["CMSTitleURL"].ToString() + "'/></div> <div class='SwnAbtMnrPsbam'> <h2>" + SqlReader["Banner2Heading"].ToString() + "</h2><p>" + SqlReader["Banner2Punchline"].ToString() + "</p></div> </div>";
                // The panel shows when either image is present. For example, SmallImg 'a.jpg' with
                // an empty LargeImg fills only ltrBanner1 and still shows the panel.
                if (SqlReader["SmallImg"].ToString() != "" || SqlReader["LargeImg"].ToString() != "")
                    PnlBannerData.Visible = true;
                else
                    PnlBannerData.Visible = false;
                // Runs once per row after the banners, so the meta tags come from the same row as
                // the banners.
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }

        /// <summary>
        /// Fetches the top papers for this page as one data set: table 0 feeds the analysis paper
        /// repeater and table 1 the conclusion paper repeater. Each section hides its panel when
        /// its table is empty.
        /// </summary>
        private void BindTop5ActiveAnalysisAndOpinionPaperDataForInsight()
        {
            AnalysisAndOpinionPaperData ObjAnalysisOpinionPaperData = new AnalysisAndOpinionPaperData();

            // A signed-in customer sends flag 0 and the CustomerType from session; an anonymous
            // visitor sends flag 1 and an empty string. CustomerType must be in session whenever
            // CustomerID is, since ToString is called on it.
            if (Session["CustomerID"] != null)
            {
                ObjAnalysisOpinionPaperData.DisplayForUserOrPublic = 0;
                ObjAnalysisOpinionPaperData.UpdatedBy = Session["CustomerType"].ToString();
            }
            else
            {
                ObjAnalysisOpinionPaperData.DisplayForUserOrPublic = 1;
                ObjAnalysisOpinionPaperData.UpdatedBy = "";
            }

            DataSet DsActiveAnalysisAndOpinionPaperData = ObjAnalysisOpinionPaperData.SelectTop5ActiveAnalysisAndOpinionPaperDataForInsight();

            // A data set with no tables shows the not-found message. A set whose tables are both
            // empty hides both panels but shows no message, because ltrData is cleared in this
            // branch.
            if (DsActiveAnalysisAndOpinionPaperData.Tables.Count > 0)
            {
                // Once any table is present, both table 0 and table 1 are read, so the select must
                // return the two tables together.
                if (DsActiveAnalysisAndOpinionPaperData.Tables[0].Rows.Count > 0)
                {
                    RptrAnalysisAndOpinionPaper.DataSource = DsActiveAnalysisAndOpinionPaperData.Tables[0];
                    // DataBind raises ItemDataBound for every row, which sets that row's wishlist
                    // icon.
                    RptrAnalysisAndOpinionPaper.DataBind();
                    RptrAnalysisAndOpinionPaper.Visible = true;
                    PnlAnalysisAndOpinionPaper.Visible = true;
                }
                else
                {
                    RptrAnalysisAndOpinionPaper.Visible = false;
                    PnlAnalysisAndOpinionPaper.Visible = false;
                }
                if (DsActiveAnalysisAndOpinionPaperData.Tables[1].Rows.Count > 0)
                {
                    RptrConclusionPaper.DataSource = DsActiveAnalysisAndOpinionPaperData.Tables[1];
                    RptrConclusionPaper.DataBind();
                    RptrConclusionPaper.Visible = true;
                    PnlConclusionPaper.Visible = true;
                }
                else
                {
                    RptrConclusionPaper.Visible = false;
                    PnlConclusionPaper.Visible = false;
                }
                ltrData.Text = "";
            }
            else
            {
                RptrAnalysisAndOpinionPaper.Visible = false;
                PnlAnalysisAndOpinionPaper.Visible = false;
                RptrConclusionPaper.Visible = false;
                PnlConclusionPaper.Visible = false;
                ltrData.Text = "<div class='wdth-pc'><div class='err_div'><div class='img_er'><img src='https://test.portal.example/asset/images/Not-found.gif' style='margin-left: 98px;' alt=''></div><div class='msg_fst'><p class='hJKWmk'><b>Data Not Found.</b></p></div></div></div>";
            }

            // The repeaters have already built their items from the data, so the data set is not
            // needed past this point.
            DsActiveAnalysisAndOpinionPaperData.Dispose();
            DsActiveAnalysisAndOpinionPaperData.Clear();
            ObjAnalysisOpinionPaperData = null;
        }

        /// <summary>
        /// Handles an analysis paper's wishlist button as a toggle. A save result of 1 means the
        /// item was added; -1 leads to deleting the entry with the same customer, type and ID.
        /// Either success stores a one-time message and redirects, so Page_Load shows the message
        /// and rebinds the icons. Any other save result ends with no message and no redirect.
        /// </summary>
        protected void RptrAnalysisAndOpinionPaper_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            CustomerWishlist ObjCustomerWishList = new CustomerWishlist();
            Int32 intResult = 0;
            Int32 intResultDelete = 0;
            string argument, lnkResult;

            // CommandSource must be a LinkButton whose CommandArgument is the paper ID as an
            // integer. The ID is parsed before the sign-in check, for every visitor.
            LinkButton ltrItemlnk = e.CommandSource as LinkButton;
            lnkResult = ltrItemlnk.CommandName;
            argument = ltrItemlnk.CommandArgument;
            Int32 paperID = Convert.ToInt32(argument);
            if (Session["CustomerID"] != null)
            {
                // Only the WishList command is handled; any other command name has no effect.
                if (lnkResult == "WishList")
                {
                    ObjCustomerWishList.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                    ObjCustomerWishList.WishListType = "Analysis Paper";
                    ObjCustomerWishList.WishListID = paperID;
                    intResult = ObjCustomerWishList.SaveNewProductOfWishlistCustomerIDWise();
                    if (intResult == 1)
                    {
                        Session["FrontMsgForAnalysisPaperWishList"] = "<p class='scsfll add_wishlist'>Item successfully added in wishlist.</p>";
                        // The redirect turns the postback into a new GET, so Page_Load takes its
                        // first-load path and shows the message. A browser refresh then repeats
                        // the GET, not the add.
                        Response.Redirect(Request.RawUrl);
                    }
                    if (intResult == -1)
                    {
                        ObjCustomerWishList.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                        ObjCustomerWishList.WishListType = "Analysis Paper";
                        ObjCustomerWishList.WishListID = paperID;
                        // Reached only when the save returned -1. A delete result other than 1
                        // shows a retry message inline, without redirecting.
                        intResultDelete = ObjCustomerWishList.DeleteCustomerWishlistByWishListIDAndCustomerID();
                        if (intResultDelete == 1)
                        {
                            Session["FrontMsgForAnalysisPaperWishList"] = "<p class='scsfll remove_wishlist'>Item succesfully removed from wishlist.</p>";
                            Response.Redirect(Request.RawUrl);
                        }
                        else
                            ltrAnalysisPaper.Text = "<p class='scsfll HOmeWishlist'>Please try again after some time.</p>";
                    }
                }
            }
            else
            {
                // An anonymous click saves nothing. It keeps the chosen paper ID, its type and the
                // full current URL in session, then opens the sign-in overlay.
                Session["WishListID"] = Convert.ToInt32(argument);
                Session["WishListType"] = "Analysis Paper";
                Session["WishlistSection"] = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
                MsgJavascript();
            }
            ObjCustomerWishList = null;
        }

        /// <summary>
        /// For a signed-in customer, shows the filled icon when the customer has a wishlist entry
        /// with this type and ID, and the hollow heart otherwise. Header and footer items are
        /// skipped, and each bound row costs one wishlist query. For anonymous visitors the button
        /// text stays as the markup defines it.
        /// </summary>
        protected void RptrAnalysisAndOpinionPaper_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (Session["CustomerID"] != null)
            {
                CustomerWishlist ObjCustomerWishList = new CustomerWishlist();
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    // Each item template must contain a hdnProduct hidden field holding the paper
                    // ID and a btnWishList link button.
                    HiddenField hdnProduct = e.Item.FindControl("hdnProduct") as HiddenField;
                    LinkButton btnWishList = e.Item.FindControl("btnWishList") as LinkButton;
                    ObjCustomerWishList.WishListType = "Analysis Paper";
                    ObjCustomerWishList.WishListID = Convert.ToInt32(hdnProduct.Value);
                    ObjCustomerWishList.CustomerID = Convert.ToInt32(System.Web.HttpContext.Current.Session["CustomerID"]);
                    DataSet objds = ObjCustomerWishList.SelectCustomerWishlistByCustomerIDAndWishListID();
                    if (objds.Tables[0].Rows.Count > 0)
                    {
                        // Compares the first returned row's WishListID with the hidden field. For
                        // example, field 42 and row 42 give the filled icon; any other value gives
                        // the hollow heart.
                        if (Convert.ToInt32(objds.Tables[0].Rows[0]["WishListID"]) == Convert.ToInt32(hdnProduct.Value))
                            btnWishList.Text = "<img src='/asset/icon/whislitfill.png' />";
                        else
                            btnWishList.Text = "<img src='/asset/icon/hart.png' />";
                    }
                    else
                        btnWishList.Text = "<img src='/asset/icon/hart.png' />";
                }
                ObjCustomerWishList = null;
            }
        }

        /// <summary>
        /// Mirror of the analysis paper handler, using the 'Conclusion Paper' type, its own session
        /// message key, and ltrConclusionPaper for the retry text.
        /// </summary>
        protected void RptrConclusionPaper_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            CustomerWishlist ObjCustomerWishList = new CustomerWishlist();
            Int32 intResult = 0;
            Int32 intResultDelete = 0;
            string argument, lnkResult;

            LinkButton ltrItemlnk = e.CommandSource as LinkButton;
            lnkResult = ltrItemlnk.CommandName;
            argument = ltrItemlnk.CommandArgument;
            Int32 paperID = Convert.ToInt32(argument);
            if (Session["CustomerID"] != null)
            {
                if (lnkResult == "WishList")
                {
                    ObjCustomerWishList.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                    ObjCustomerWishList.WishListType = "Conclusion Paper";
                    ObjCustomerWishList.WishListID = paperID;
                    intResult = ObjCustomerWishList.SaveNewProductOfWishlistCustomerIDWise();
                    if (intResult == 1)
                    {
                        Session["FrontMsgForConclusionPaperWishList"] = "<p class='scsfll add_wishlist'>Item successfully added in wishlist.</p>";
                        Response.Redirect(Request.RawUrl);
                    }
                    if (intResult == -1)
                    {
                        ObjCustomerWishList.CustomerID = Convert.ToInt32(Session["CustomerID"]);
                        ObjCustomerWishList.WishListType = "Conclusion Paper";
                        ObjCustomerWishList.WishListID = paperID;
                        intResultDelete = ObjCustomerWishList.DeleteCustomerWishlistByWishListIDAndCustomerID();
                        if (intResultDelete == 1)
                        {
                            Session["FrontMsgForConclusionPaperWishList"] = "<p class='scsfll remove_wishlist'>Item succesfully removed from wishlist.</p>";
                            Response.Redirect(Request.RawUrl);
                        }
                        else
                            ltrConclusionPaper.Text = "<p class='scsfll HOmeWishlist'>Please try again after some time.</p>";
                    }
                }
            }
            else
            {
                // Writes the same pending-wishlist keys as the analysis handler, so the last
                // anonymous click in either section replaces any earlier one.
                Session["WishListID"] = Convert.ToInt32(argument);
                Session["WishListType"] = "Conclusion Paper";
                Session["WishlistSection"] = System.Web.HttpContext.Current.Request.Url.AbsoluteUri;
                MsgJavascript();
            }
            ObjCustomerWishList = null;
        }

        /// <summary>
        /// Same icon choice as the analysis paper repeater, but the lookup uses the 'Conclusion
        /// Paper' type.
        /// </summary>
        protected void RptrConclusionPaper_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (Session["CustomerID"] != null)
            {
                CustomerWishlist ObjCustomerWishList = new CustomerWishlist();
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    HiddenField hdnProduct = e.Item.FindControl("hdnProduct") as HiddenField;
                    LinkButton btnWishList = e.Item.FindControl("btnWishList") as LinkButton;
                    ObjCustomerWishList.WishListType = "Conclusion Paper";
                    ObjCustomerWishList.WishListID = Convert.ToInt32(hdnProduct.Value);
                    ObjCustomerWishList.CustomerID = Convert.ToInt32(System.Web.HttpContext.Current.Session["CustomerID"]);
                    DataSet objds = ObjCustomerWishList.SelectCustomerWishlistByCustomerIDAndWishListID();
                    if (objds.Tables[0].Rows.Count > 0)
                    {
                        if (Convert.ToInt32(objds.Tables[0].Rows[0]["WishListID"]) == Convert.ToInt32(hdnProduct.Value))
                            btnWishList.Text = "<img src='/asset/icon/whislitfill.png' />";
                        else
                            btnWishList.Text = "<img src='/asset/icon/hart.png' />";
                    }
                    else
                        btnWishList.Text = "<img src='/asset/icon/hart.png' />";
                }
                ObjCustomerWishList = null;
            }
        }

        /// <summary>
        /// Writes a script into the master page's Literal1 that uses jQuery to add and remove CSS
        /// classes and open the sign-in overlay. The master must have that literal, and jQuery must
        /// already be loaded when the script runs.
        /// </summary>
        private void MsgJavascript()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type = 'text/javascript'>");
            sb.Append("$('.ovalaybacground').addClass('Actmovlay');$('.FxsdrWdthSwn').addClass('ActMvrSwnvr');$('.EmployeeRgidtration').removeClass('ActmvrRgt');");
            sb.Append("</script>");
            // Setting Text replaces anything already in the literal, so two calls in one request
            // leave a single script.
            Literal ltScript = (Literal)Master.FindControl("Literal1");
            ltScript.Text = sb.ToString();
        }

        /// <summary>
        /// Copies the CMS meta values into the master page's head controls. The title goes to the
        /// page title and the OG and Twitter titles, and the description goes to three description
        /// tags. The current absolute URL, query string included, goes to the canonical link and
        /// both URL tags. Every control ID looked up here must exist on the master, because each
        /// cast result is used directly.
        /// </summary>
        private void AddMetaTags(String MetaTitle, String MetaKeywords, String MetaDescriptions, String MetaSchema)
        {
            Page.Title = MetaTitle;
            HtmlMeta keywords = (HtmlMeta)Master.FindControl("keywords1");
            keywords.Content = MetaKeywords;
            HtmlMeta description = (HtmlMeta)Master.FindControl("description1");
            description.Content = MetaDescriptions;
            HtmlMeta titleog = (HtmlMeta)Master.FindControl("titleOG");
            titleog.Content = MetaTitle;
            HtmlMeta descriptionog = (HtmlMeta)Master.FindControl("descriptionOG");
            descriptionog.Content = MetaDescriptions;
            HtmlMeta descriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptiontwitter.Content = MetaDescriptions;
            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = MetaTitle;
            HtmlLink urlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            urlCanonical.Href = Request.Url.AbsoluteUri;
            HtmlMeta url = (HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;
            HtmlMeta urlog = (HtmlMeta)Master.FindControl("urlOG");
            urlog.Content = Request.Url.AbsoluteUri;
            // MetaSchema must already contain its own script tags, since addScriptTags is false.
            // Because the key 'callfn' is fixed, a second registration in the same request is
            // ignored, so with several CMS rows only the first row's schema is emitted.
            if (MetaSchema != "")
                ScriptManager.RegisterStartupScript(this, typeof(Page), "callfn", MetaSchema, false);
        }
    }
}
