/*
 * Sets the page title and the head tags that the master page exposes for search and social
 * previews on the first request of the security page. Page_Load calls AddMetaTags only when the
 * request is not a postback. AddMetaTags looks up each tag on the master by ID, casts it, and
 * overwrites it, so the master and this page must agree on those IDs and control types.
 */
using System;

namespace CyleVio
{
    public partial class Security : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Postbacks skip this block, so only the first request writes the title and tags.
            if (!IsPostBack)
            {
                AddMetaTags();
            }
        }

        private void AddMetaTags()
        {
            this.Page.Title = "Security | DALTAVO India";
            // FindControl returns null when the master has no control with this ID, and the
            // assignment below then throws; a control of another type makes the cast throw
            // InvalidCastException.
            System.Web.UI.HtmlControls.HtmlMeta MetakeyWord = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("keywords1");
            MetakeyWord.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            System.Web.UI.HtmlControls.HtmlMeta MetaDescription = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("description1");
            MetaDescription.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            System.Web.UI.HtmlControls.HtmlMeta Title_OG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("titleOG");
            Title_OG.Content = "Security | DALTAVO India";

            System.Web.UI.HtmlControls.HtmlMeta Desc_OG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("descriptionOG");
            Desc_OG.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            System.Web.UI.HtmlControls.HtmlMeta descriptiontwitter = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptiontwitter.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            System.Web.UI.HtmlControls.HtmlMeta titleTwitter = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = "Security | DALTAVO India";


            // The canonical tag is an HtmlLink and is set through Href, while the meta tags are
            // set through Content.
            System.Web.UI.HtmlControls.HtmlLink Link_Canonical = (System.Web.UI.HtmlControls.HtmlLink)Master.FindControl("urlCanonical1");
            // AbsoluteUri keeps the query string, so a request for /security?ref=1 publishes that
            // whole address as canonical, and the two URL tags below get the same value.
            Link_Canonical.Href = Request.Url.AbsoluteUri;

            System.Web.UI.HtmlControls.HtmlMeta url = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;

            System.Web.UI.HtmlControls.HtmlMeta urlOG = (System.Web.UI.HtmlControls.HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
        }
    }
}
