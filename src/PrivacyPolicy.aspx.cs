/*
 * Sets the browser title and the search, Open Graph and Twitter meta tags for the privacy policy
 * page on its first request. The tags are controls in the master page, found by ID and filled with
 * text; the canonical link and both URL tags take the request's absolute URI, query string
 * included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Utility;

namespace CyleVio
{
    public class PrivacyPolicy : System.Web.UI.Page
    {
        /// <summary>
        /// The bottom right banner control loads and fills itself on every request, so this page
        /// only declares it.
        /// </summary>
        protected RightSideBannerUserControlBottom RightBannerBottom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks leave the tags untouched.
            if (!IsPostBack)
            {
                AddMetaTags();
            }
        }
        /// <summary>
        /// A missing control, or one of another type, under any of these IDs makes the cast or the
        /// assignment throw and fails the page.
        /// </summary>
        private void AddMetaTags()
        {
            Page.Title = "Privacy Policy | DALTAVO India";

            HtmlMeta pgKeywords = (HtmlMeta)Master.FindControl("keywords1");
            pgKeywords.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta pgDescription = (HtmlMeta)Master.FindControl("description1");
            pgDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgOGTitle = (HtmlMeta)Master.FindControl("titleOG");
            pgOGTitle.Content = "Privacy Policy | DALTAVO India";

            HtmlMeta pgOGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            pgOGDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            pgTwitterDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterTitle = (HtmlMeta)Master.FindControl("titleTwitter");
            pgTwitterTitle.Content = "Privacy Policy | DALTAVO India";

            HtmlLink pgUrlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            pgUrlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta pgUrl = (HtmlMeta)Master.FindControl("url1");
            pgUrl.Content = Request.Url.AbsoluteUri;

            HtmlMeta pgUrlOG = (HtmlMeta)Master.FindControl("urlOG");
            pgUrlOG.Content = Request.Url.AbsoluteUri;
        }
    }
}
