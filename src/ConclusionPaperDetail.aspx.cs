/*
 * Renders the detail view of one conclusion paper, using two route segments: a category slug and a
 * title slug. On the first request only, the category slug is resolved to a category ID. That ID
 * and the title slug are then resolved to a paper ID. The paper row is read into the page literals
 * and the master page's meta tags. Both lookups and the detail read go through one shared data
 * object, and its properties must be set before each call. A missing slug, or a paper ID of 0 or
 * less, redirects to the error page.
 */
using System;
using System.Data.SqlClient;
using Component;
using RestSharp;
using Newtonsoft.Json;

namespace CyleVio
{
    public class ConclusionPaperDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Category ID resolved from the category slug; it is copied onto the data object before
        /// the paper lookup runs.
        /// </summary>
        int ConclusionPaperCategoryID;
        Component.ConclusionPaperCategory ObjConclusionPaperCategory = new Component.ConclusionPaperCategory();
        Component.ConclusionPaperData OBjConclusionPaperData = new Component.ConclusionPaperData();
        /// <summary>
        /// Paper ID from the slug lookup; only a value above 0 leads to the detail query.
        /// </summary>
        int ConclusionPaperID = 0;

        /// <summary>
        /// Reader returned by the detail query; fillData consumes and closes it.
        /// </summary>
        SqlDataReader SqlReader; //for fill the data into any page

        protected MidUserUserControlOfLogIn MidContent1;
        protected System.Web.UI.WebControls.Literal ltrCategoryTitle;
        protected System.Web.UI.WebControls.Literal ltrTitle;
        protected System.Web.UI.WebControls.Literal ltrImage;
        protected System.Web.UI.WebControls.Literal ltrData;
        protected RightSideMemberUserControl RightMember1;
        protected RightSideBannerUserControlTop RightBannerTop1;
        protected RightSideBannerUserControlMid RightBannerMid1;
        protected RightSideBannerUserControlBottom RightBannerBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Convert.ToString turns a missing route value into an empty string, so an absent
                // segment and a blank one both fall to the redirect in the else branch.
                if (Convert.ToString(Page.RouteData.Values["ConclusionPaperCategoryNameURL"]) != string.Empty && Convert.ToString(Page.RouteData.Values["ConclusionPaperTitleURL"]) != string.Empty)
                {

                    ConclusionPaperCategoryID = Convert.ToInt32(ObjConclusionPaperCategory.SelectConclusionPaperCategoryIDbyCategoryNameURL(Convert.ToString(Page.RouteData.Values["ConclusionPaperCategoryNameURL"])));

                    //binding the detail
                    OBjConclusionPaperData.ConclusionPaperCategoryID = ConclusionPaperCategoryID;

                    // A CustomerID in session selects flag 0 and an anonymous visitor gets 1; the
                    // flag is placed on the data object before the paper ID lookup is called.
                    if (Session["CustomerID"] != null)
                        OBjConclusionPaperData.DisplayForUserOrPublic = 0;
                    else
                        OBjConclusionPaperData.DisplayForUserOrPublic = 1;

                    ConclusionPaperID = Convert.ToInt32(OBjConclusionPaperData.SelectConclusionPaperIDbyCategoryIDAndNameURL(Convert.ToString(Page.RouteData.Values["ConclusionPaperTitleURL"])));
                    // Any result of 0 or less is treated as no matching paper.
                    if (ConclusionPaperID > 0)
                    {
                        if (Session["CustomerID"] != null)
                            OBjConclusionPaperData.DisplayForUserOrPublic = 0;
                        else
                            OBjConclusionPaperData.DisplayForUserOrPublic = 1;

                        // The detail query reads the ID and flag already set on this object, so
                        // these assignments must stay before it.
                        OBjConclusionPaperData.ConclusionPaperID = ConclusionPaperID;
                        SqlReader = OBjConclusionPaperData.SelectConclusionPaperDataForFrontEndByConclusionPaperID();
                        fillData(SqlReader);
                    }
                    else
                    {
                        // Response.Redirect ends the request here, so no binding happens for an
                        // unknown paper.
                        Response.Redirect("/Something-went-wrong?MSG=Conclusion Paper Page Not Found");
                    }
                }
                else
                {
                    Response.Redirect("/Something-went-wrong?MSG=Conclusion Paper Page Not Found");
                }
            }
        }
        /// <summary>
        /// Copies each row the reader yields into the page; if several rows come back, each
        /// overwrites the previous one and the last row renders. A LargeImg value containing
        /// "https:" is used as the image source as is; any other value is prefixed with the local
        /// image folder, e.g. "a.jpg" becomes "/GalveNex/ConclusionPaperImage/a.jpg". The reader is
        /// closed on exit, so the caller must not reuse it.
        /// </summary>
        private void fillData(SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                ltrCategoryTitle.Text = SqlReader["ConclusionPaperCategoryName"].ToString();
                ltrTitle.Text = SqlReader["ConclusionPaperTitle"].ToString();
                //image url contains the absolult path of the image
                if (SqlReader["LargeImg"].ToString().Contains("https:"))
                    ltrImage.Text = "<img src='" + SqlReader["LargeImg"].ToString() + "' alt='" + SqlReader["ConclusionPaperTitleURL"].ToString() + "' title='" + SqlReader["ConclusionPaperTitle"].ToString() + "' />";
                else
                    ltrImage.Text = "<img src='/GalveNex/ConclusionPaperImage/" + SqlReader["LargeImg"].ToString() + "' alt='" + SqlReader["ConclusionPaperTitleURL"].ToString() + "' title='" + SqlReader["ConclusionPaperTitle"].ToString() + "' />";
                ltrData.Text = SqlReader["Descriptions"].ToString();
                // Meta values from the same row feed the master page through AddMetaTags.
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(), SqlReader["MetaSchema"].ToString());
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }

        /// <summary>
        /// Sets the page title and the master page's keyword, description, Open Graph and Twitter
        /// tags. The canonical link and both URL tags are set to the current request's absolute
        /// URI. Each looked-up ID must exist in the master page as the cast type, or the property
        /// assignment throws.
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



            // A non-empty schema is emitted verbatim because addScriptTags is false, so the stored
            // text must carry its own script element; the fixed key "callfn" means a second
            // registration in one request is ignored.
            if (MetaSchema != "")
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "callfn", MetaSchema, false);
        }
    }
}
