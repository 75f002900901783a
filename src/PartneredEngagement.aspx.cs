/*
 * Renders the partnered engagement page on first load. It fetches active client logo rows through
 * Component.ClientLogo, binds table 0 to two repeaters and shows the client panel when rows exist.
 * It then sets the page title and the master page's meta and link controls from fixed text and the
 * request URL.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using System.Web.UI.HtmlControls;
#endregion

namespace CyleVio
{
    public partial class PartneredEngagement : System.Web.UI.Page
    {
        #region PAGE LOAD
        /// <summary>
        /// Binding and meta tag setup run only on the first request, not on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindAllActiveClientLogo();
                AddMetaTags();
            }
        }
        #endregion

        #region USER DEFINED FUNCTIONS
        /// <summary>
        /// Shows the client section only when table 0 has rows. An empty result hides RptrClient
        /// and PnlClient and binds nothing.
        /// </summary>
        private void BindAllActiveClientLogo()
        {
            Component.ClientLogo objCL = new Component.ClientLogo();
            DataSet ds = objCL.SelectAllActiveClientLogo();

            #region CODE TO CONDITIONALLY BIND CLIENT LOGO
            if (ds.Tables[0].Rows.Count > 0)
            {
                // RptrClient and RptrClientData are both bound to the same table instance, so each
                // renders the full set of rows in the same order.
                RptrClient.DataSource = ds.Tables[0];
                RptrClient.DataBind();
                RptrClient.Visible = true;

                RptrClientData.DataSource = ds.Tables[0];
                RptrClientData.DataBind();
                RptrClientData.Visible = true;
                PnlClient.Visible = true;
            }
            else
            {
                RptrClient.Visible = false;
                PnlClient.Visible = false;
            }
            #endregion

            ds.Dispose();
            ds.Clear();
            objCL = null;
        }

        /// <summary>
        /// Uses the same title and meta layout as the team page, with this page's title. Each
        /// FindControl ID must exist in the master page, or the assignment after it fails on null.
        /// </summary>
        private void AddMetaTags()
        {
            this.Page.Title = "Partnered Engagement | DALTAVO India";

            HtmlMeta keyword = (HtmlMeta)Master.FindControl("keywords1");
            keyword.Content = "DALTAVO, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, DALTAVO India";

            HtmlMeta description = (HtmlMeta)Master.FindControl("description1");
            description.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta titleOG = (HtmlMeta)Master.FindControl("titleOG");
            titleOG.Content = "Partnered Engagement | DALTAVO India";

            HtmlMeta descriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            descriptionOG.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta descriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");
            descriptiontwitter.Content = "DALTAVO provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";

            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = "Partnered Engagement | DALTAVO India";

            HtmlLink urlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            // AbsoluteUri carries the query string too, so the canonical and url values follow the
            // exact requested address.
            urlCanonical.Href = Request.Url.AbsoluteUri;

            HtmlMeta url = (HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;

            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
        }
        #endregion
    }
}
