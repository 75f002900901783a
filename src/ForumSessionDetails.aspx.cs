/*
 * Shows one forum session's details page, found by the title slug in the route value
 * ForumSessionsTitleUrl. On first load Page_Load turns the slug into an ID through the
 * ForumSessions component, fetches that session's row as a data reader and hands it to fillData.
 * fillData fills the page literals and passes the row's meta fields to AddMetaTags, which sets the
 * master page's head tags. An empty slug or an ID that is not positive sends the visitor to the
 * error page instead.
 */
using iTextSharp.text;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyleVio
{
    public partial class ForumSessionDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Component instance shared by both queries; its DisplayForUserOrPublic and
        /// ForumSessionsID properties must be set before the query that depends on them.
        /// </summary>
        Component.ForumSessions OBjForumSessions = new Component.ForumSessions();
        int ForumSessionsID = 0;
        System.Data.SqlClient.SqlDataReader SqlReader;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Convert.ToString(this.Page.RouteData.Values["ForumSessionsTitleUrl"]) != string.Empty)
                {
                    // A customer in session gives 0 and an anonymous visitor gives 1; the flag is
                    // set before the ID lookup so the lookup already sees it.
                    if (Session["CustomerID"] != null)
                        OBjForumSessions.DisplayForUserOrPublic = 0;
                    else
                        OBjForumSessions.DisplayForUserOrPublic = 1;


                    // Convert.ToInt32 turns a null lookup result into 0, so an unknown slug falls
                    // through to the redirect below.
                    ForumSessionsID = Convert.ToInt32(OBjForumSessions.SelectForumSessionsIDbyForumSessionsTitleUrl(Convert.ToString(this.Page.RouteData.Values["ForumSessionsTitleUrl"])));
                    if (ForumSessionsID > 0)
                    {
                        if (Session["CustomerID"] != null)
                            OBjForumSessions.DisplayForUserOrPublic = 0;
                        else
                            OBjForumSessions.DisplayForUserOrPublic = 1;

                        OBjForumSessions.ForumSessionsID = ForumSessionsID;
                        SqlReader = OBjForumSessions.SelectForumSessionsDataForFrontEndByForumSessionsID();
                        fillData(SqlReader);
                    }
                    else
                    {
                        Response.Redirect("/Something-went-wrong?MSG=Forum Sessions Page Not Found");
                    }

                }
                else
                {
                    Response.Redirect("/Something-went-wrong?MSG=Forum Sessions Page Not Found");
                }
            }
        }
        private void fillData(System.Data.SqlClient.SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                // Every column is written for each row read, so if the reader returns several rows
                // the last one wins. The date is written to both date literals as full weekday,
                // two-digit day, full month name and four-digit year.
                ltrDate.Text = ltrDate1.Text = Convert.ToDateTime(SqlReader["ForumSessionsDate"].ToString()).ToString("dddd, dd MMMM yyyy");
                ltrTime.Text = ltrTime1.Text = SqlReader["ForumSessionsTime"].ToString();
                ltrLocation.Text = "<a href='" + SqlReader["ForumSessionsLocation"].ToString() + "' target='_blank'>Get Direction <img src='asset/icon/arrow.png' alt='' alt='" + SqlReader["ForumSessionsTitleUrl"].ToString() + "' title='" + SqlReader["ForumSessionsTitle"].ToString() + "' /></a>";
                ltrSpeakerName.Text = SqlReader["ForumSessionsSpeaker"].ToString();
                ltrTitle.Text = SqlReader["ForumSessionsTitle"].ToString();

                // A value containing https: is used as a full URL as it stands; any other value is
                // taken as a file name inside the site's forum session image folder.
                if (SqlReader["LargeImage"].ToString().Contains("https:"))
                    ltrImage.Text = "<img src='" + SqlReader["LargeImage"].ToString() + "' alt='" + SqlReader["ForumSessionsTitleUrl"].ToString() + "' title='" + SqlReader["ForumSessionsTitle"].ToString() + "' />";
                else
                    ltrImage.Text = "<img src='/GalveNex/ForumSessionssImage/" + SqlReader["LargeImage"].ToString() + "' alt='" + SqlReader["ForumSessionsTitleUrl"].ToString() + "' title='" + SqlReader["ForumSessionsTitle"].ToString() + "' />";
                ltrData.Text = SqlReader["ForumSessionsDescription"].ToString();
                // AddMetaTags also runs once per row, so the last row's meta values are the ones
                // left on the page.
                AddMetaTags(SqlReader["MetaTitle"].ToString(),SqlReader["MetaKeywords"].ToString(),SqlReader["MetaDescriptions"].ToString(),SqlReader["MetaSchema"].ToString());
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }
        private void AddMetaTags(string MetaTitle, string Metakeywords, string MetaDescription, string MetaSchemaRssFeed)
        {
            // Relies on the master page holding meta and link controls with these IDs. The title
            // goes to the page, Open Graph and Twitter tags, and the canonical link and both URL
            // tags get the current request's absolute URI.
            this.Page.Title = MetaTitle;
            HtmlMeta MetaKeywords = (HtmlMeta)Master.FindControl("keywords1");
            MetaKeywords.Content = Metakeywords;

            HtmlMeta MetaDescriptions = (HtmlMeta)Master.FindControl("description1");
            MetaDescriptions.Content = MetaDescription;

            HtmlMeta OGtitle = (HtmlMeta)Master.FindControl("titleOG");
            OGtitle.Content = MetaTitle;
            HtmlMeta OGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            OGDescription.Content = MetaDescription;

            HtmlMeta TwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            TwitterDescription.Content = MetaDescription;
            HtmlMeta Twittertitle = (HtmlMeta)Master.FindControl("titleTwitter");
            Twittertitle.Content = MetaTitle;

            HtmlLink CanonicalUrlLink = (HtmlLink)Master.FindControl("urlCanonical1");
            CanonicalUrlLink.Href = this.Request.Url.AbsoluteUri;

            HtmlMeta urlLoc = (HtmlMeta)Master.FindControl("url1");
            urlLoc.Content = Request.Url.AbsoluteUri;

            HtmlMeta OGurl = (HtmlMeta)Master.FindControl("urlOG");
            OGurl.Content = Request.Url.AbsoluteUri;
            // The stored schema text is emitted as a startup script without added script tags, so
            // the value must carry its own markup. The fixed key callfn means a second
            // registration under that key on this page is ignored.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "callfn", MetaSchemaRssFeed, false);
        }
    }
}
