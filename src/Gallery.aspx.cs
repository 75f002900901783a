/*
 * Builds the gallery page as a two-level listing from one query result: an outer repeater of
 * distinct categories, each holding an inner repeater of that category's items. On first request
 * Page_Load sets fixed meta tags and then binds. Binding takes the distinct category columns from
 * the full table for the outer repeater. Then, for each bound category, it filters the same table
 * by category ID and binds the matching rows to that category's nested repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace CyleVio
{
    public partial class Gallery : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AddMetaTags();
                BindAllActiveGalleryDataForFrontEndListing();
            }
        }

        private void BindAllActiveGalleryDataForFrontEndListing()
        {
            Component.GalleryData OBJ = new Component.GalleryData();
            DataSet ds = OBJ.SelectAllActiveGalleryDataForFrontEndListing();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // ToTable with true keeps one row per distinct combination of these four columns,
                // so each category appears once even though every item row repeats its category
                // data.
                var dtCategories = ds.Tables[0].DefaultView.ToTable(true, "GalleryCategoryID", "GalleryCategoryName","GalleryCategoryNameURL", "GalleryCategoryImages");
                RptrGalleryCatgeory.DataSource = dtCategories;
                RptrGalleryCatgeory.DataBind();
                RptrGalleryCatgeory.Visible = true;
                // The outer repeater must be bound before this loop, since the loop reads the
                // controls created for each category item.
                foreach (RepeaterItem rptItem in RptrGalleryCatgeory.Items)
                {
                    HiddenField hdngalleryCategoryID = (HiddenField)rptItem.FindControl("hdnGalleryCategoryID");
                    Repeater rptrGallery = (Repeater)rptItem.FindControl("RptrGallery");
                    HtmlControl PnlGallerydata = (HtmlControl)rptItem.FindControl("PnlGalleryData");
                    // The shared default view is reused; each pass replaces its RowFilter, and
                    // ToTable copies the filtered rows before the next category changes the
                    // filter. The hidden field's value is inserted unquoted, so a value of 3 gives
                    // the filter GalleryCategoryID=3.
                    DataView dv = ds.Tables[0].DefaultView;
                    dv.RowFilter = "GalleryCategoryID=" + hdngalleryCategoryID.Value;
                    DataTable dtCategoryGallery = dv.ToTable();

                    // A category with no matching rows has its inner repeater and panel hidden.
                    if (dtCategoryGallery.Rows.Count > 0)
                    {
                        rptrGallery.DataSource = dtCategoryGallery;                        
                        rptrGallery.DataBind();
                        rptrGallery.Visible = true;
                        PnlGallerydata.Visible = true;
                    }
                    else
                    {
                        rptrGallery.Visible = false;
                        PnlGallerydata.Visible = false;
                    }
                    dtCategoryGallery.Dispose();
                    dtCategoryGallery.Clear();
                    
                }
                dtCategories.Dispose();
                dtCategories.Clear();
                
            }
            else
            {
                RptrGalleryCatgeory.Visible = true;
            }
            ds.Dispose();
            ds.Clear();
        }
        private void AddMetaTags()
        {
            // Title, keywords and descriptions are fixed text here, while the canonical link and
            // both URL tags still take the current request's absolute URI.
            this.Page.Title = "Gallery | Crestline Forum";
            HtmlMeta MetaKeywords = (HtmlMeta)Master.FindControl("keywords1");
            MetaKeywords.Content = "Crestline, economic, business, market research, insights, analysis, strategy assessments, market studies, global marketing, policy decisions, Crestline Forum";

            HtmlMeta MetaDescriptions = (HtmlMeta)Master.FindControl("description1");
            MetaDescriptions.Content = "Crestline provides diverse and innovative subscription services  to top management audiences through multiple channels.";

            HtmlMeta OGtitle = (HtmlMeta)Master.FindControl("titleOG");
            OGtitle.Content = "Gallery | Crestline Forum";
            HtmlMeta OGDescription = (HtmlMeta)Master.FindControl("descriptionOG");
            OGDescription.Content = "Crestline provides diverse and innovative subscription services  to top management audiences through multiple channels.";

            HtmlMeta TwitterDescription = (HtmlMeta)Master.FindControl("descriptiontwitter");
            TwitterDescription.Content = "Crestline provides diverse and innovative subscription services  to top management audiences through multiple channels.";
            HtmlMeta Twittertitle = (HtmlMeta)Master.FindControl("titleTwitter");
            Twittertitle.Content = "Gallery | Crestline Forum";

            HtmlLink CanonicalUrlLink = (HtmlLink)Master.FindControl("urlCanonical1");
            CanonicalUrlLink.Href = this.Request.Url.AbsoluteUri;

            HtmlMeta urlLoc = (HtmlMeta)Master.FindControl("url1");
            urlLoc.Content = Request.Url.AbsoluteUri;

            HtmlMeta OGurl = (HtmlMeta)Master.FindControl("urlOG");
            OGurl.Content = Request.Url.AbsoluteUri;
        }
    }
}
