/*
 * Renders the About Us page. On the first request it fills the master page's title, description,
 * social and canonical tags with fixed text and the request URL. It then binds testimonials and
 * client logos from data-layer calls. Each list has a repeater and a wrapping panel that are shown
 * when the first table of the returned DataSet has rows and hidden otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
namespace CyleVio
{
    public partial class AboutUs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // All work happens only on the initial request; a postback runs none of these binds or
            // tag fills.
            if (!IsPostBack)
            {
              AddMetaTags();
              BindTop5ActiveTestimonialByDisplayOnHome();
              BindTop25ActiveClientLogoByDisplayOnHome();
            }
        }
        private void BindTop5ActiveTestimonialByDisplayOnHome()
        {
            Component.TestimonialData objTestimonial = new Component.TestimonialData();
            DataSet Dataset = objTestimonial.SelectTop5ActiveTestimonialByDisplayOnHome();
            // Assumes the call returns a DataSet with at least one table. An empty table hides
            // both the repeater and its panel, so no empty section renders.
            if (Dataset.Tables[0].Rows.Count > 0)
            {                  
                    RptrTestinomial.DataSource = Dataset.Tables[0];
                    RptrTestinomial.DataBind();
                    RptrTestinomial.Visible = true;
                    PnlTestinomial.Visible = true;
                     
            }
            else
            {
                RptrTestinomial.Visible = false;
                PnlTestinomial.Visible = false;               
            }
          
            Dataset.Dispose();
            Dataset.Clear();          
            objTestimonial = null;
        }
        private void BindTop25ActiveClientLogoByDisplayOnHome()
        {
            Component.ClientLogo ObjClientLogo = new Component.ClientLogo();
            DataSet Dataset = ObjClientLogo.SelectTop25ActiveClientLogoByDisplayOnHome();
            if (Dataset.Tables[0].Rows.Count > 0)
            {
                RptrClient.DataSource = Dataset.Tables[0];
                RptrClient.DataBind();
                RptrClient.Visible = true;
                PnlClient.Visible = true;
                // The same logo table also feeds a second repeater. The empty branch below leaves
                // this repeater's visibility untouched and hides only RptrClient and PnlClient.
                RptrClientData.DataSource = Dataset.Tables[0];
                RptrClientData.DataBind();
                RptrClientData.Visible = true;
            }
            else
            {
                RptrClient.Visible = false;
                PnlClient.Visible = false;
            }
           
            Dataset.Dispose();
            Dataset.Clear();
        }
        private void AddMetaTags()
        {
            this.Page.Title = "About Us | Contoso Research";

            // Each lookup casts the master page control with this ID. The master must define every
            // one of them, because a missing ID comes back null and the following assignment
            // throws.
            HtmlMeta keyword = (HtmlMeta)Master.FindControl("keywords1");
            keyword.Content = "Contoso, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, Contoso Research";
            HtmlMeta Description = (HtmlMeta)Master.FindControl("description1");
            Description.Content = "Contoso provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            HtmlMeta TitleOG = (HtmlMeta)Master.FindControl("titleOG");
            TitleOG.Content = "About Us | Contoso Research";
            HtmlMeta DescriptionOG = (HtmlMeta)Master.FindControl("descriptionOG");
            DescriptionOG.Content = "Contoso provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            HtmlMeta Descriptiontwitter = (HtmlMeta)Master.FindControl("descriptiontwitter");

            Descriptiontwitter.Content = "Contoso provides diverse and innovative subscription services  to top management audiences in India through multiple channels.";
            HtmlMeta titleTwitter = (HtmlMeta)Master.FindControl("titleTwitter");
            titleTwitter.Content = "About Us | Contoso Research";
            HtmlLink urlCanonical = (HtmlLink)Master.FindControl("urlCanonical1");
            // AbsoluteUri includes the query string, so the canonical and URL tags repeat whatever
            // query the visitor arrived with.
            urlCanonical.Href = Request.Url.AbsoluteUri;
            HtmlMeta url = (HtmlMeta)Master.FindControl("url1");
            url.Content = Request.Url.AbsoluteUri;
            HtmlMeta urlOG = (HtmlMeta)Master.FindControl("urlOG");
            urlOG.Content = Request.Url.AbsoluteUri;
        }

    }
}
