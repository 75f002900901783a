/*
 * Sets the browser title and the search, Open Graph and Twitter meta tags for the peer group
 * forums page on its first request. The tags are controls in the master page, found there by ID,
 * so this page only fills in their text, and the canonical link and both URL tags copy the
 * absolute URI the request came in on.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CyleVio
{
    public class PeerGroupForums : System.Web.UI.Page
    {
        /// <summary>
        /// Postbacks skip AddMetaTags, so the tags are written only when the page is first
        /// requested.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AddMetaTags();
            }
        }
        private void AddMetaTags()
        {
            Page.Title = "Peer Group Forums | DALTAVO India";

            // The master page must hold a control of the cast type under each ID used here;
            // FindControl gives null for a missing ID, and setting Content on null throws.
            HtmlMeta pgKeywords = (HtmlMeta)Master.FindControl("keywords1");
            pgKeywords.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta pgDescription = (HtmlMeta)Master.FindControl("description1");
            pgDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgOGTitle = (HtmlMeta)Master.FindControl("titleOG");
            pgOGTitle.Content = "Peer Group Forums | DALTAVO India";

            HtmlMeta pgOGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            pgOGDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            pgTwitterDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta pgTwitterTitle = (HtmlMeta)Master.FindControl("titleTwitter");
            pgTwitterTitle.Content = "Peer Group Forums | DALTAVO India";

            HtmlLink pgUrlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            pgUrlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta pgUrl = (HtmlMeta)Master.FindControl("url1");
            pgUrl.Content = Request.Url.AbsoluteUri;

            HtmlMeta pgUrlOG = (HtmlMeta)Master.FindControl("urlOG");
            pgUrlOG.Content = Request.Url.AbsoluteUri;
        }
    }
}
