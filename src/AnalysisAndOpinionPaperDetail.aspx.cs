/*
 * Shows one analysis and opinion paper addressed by two route values, a category name URL and a
 * title URL. Page_Load turns the category URL into an ID and passes it, with the title URL and a
 * display mode, to a lookup that returns the paper ID. It redirects to the error page when either
 * route value is empty or no ID above zero comes back. Otherwise the paper's row is read through a
 * SqlDataReader by fillData, which fills the literals and hands the row's meta fields to
 * AddMetaTags for the master page's head tags.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace CyleVio
{
    public partial class AnalysisAndOpinionPaperDetail : System.Web.UI.Page
    {
        int AnalysisAndOpinionPaperCategoryID;
        int AnalysisAndOpinionPaperID = 0;
        System.Data.SqlClient.SqlDataReader SqlReader;
        Component.AnalysisAndOpinionPaperCategory ObjAnalysisAndOpinionPaperCategory = new Component.AnalysisAndOpinionPaperCategory();
        Component.AnalysisAndOpinionPaperData OBjAnalysisAndOpinionPaperData = new Component.AnalysisAndOpinionPaperData();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Convert.ToString turns a missing route value into an empty string, so an absent
                // segment takes the redirect branch.
                if (Convert.ToString(Page.RouteData.Values["AnalysisAndOpinionPaperCategoryNameURL"]) != string.Empty && Convert.ToString(Page.RouteData.Values["AnalysisAndOpinionPaperTitleURL"]) != string.Empty)
                {
                    AnalysisAndOpinionPaperCategoryID = Convert.ToInt32(ObjAnalysisAndOpinionPaperCategory.SelectAnalysisAndOpinionPaperCategoryIDbyCategoryNameURL(Convert.ToString(Page.RouteData.Values["AnalysisAndOpinionPaperCategoryNameURL"])));
                    OBjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = AnalysisAndOpinionPaperCategoryID;
                    // A CustomerID in session marks a signed-in visitor and selects display mode
                    // 0; anonymous visitors get 1. The lookups receive this value from the data
                    // object.
                    if (Session["CustomerID"] != null)
                        OBjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;
                    else
                        OBjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
                    // The ID lookup reads the category ID and display mode already set on the data
                    // object, so those properties must be assigned before this call.
                    AnalysisAndOpinionPaperID = Convert.ToInt32(OBjAnalysisAndOpinionPaperData.SelectAnalysisAndOpinionPaperIDbyCategoryIDAndNameURL(Convert.ToString(Page.RouteData.Values["AnalysisAndOpinionPaperTitleURL"])));
                    if (AnalysisAndOpinionPaperID > 0)
                    {
                        if (Session["CustomerID"] != null)
                            OBjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;
                        else
                            OBjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
                        // The detail query is driven by properties on the same data object, so the
                        // ID is stored on it before the reader is requested.
                        OBjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperID = AnalysisAndOpinionPaperID;
                        SqlReader = OBjAnalysisAndOpinionPaperData.SelectAnalysisAndOpinionPaperDataForFrontEndByAnalysisAndOpinionPaperID();
                        fillData(SqlReader);
                    }
                    else
                        Response.Redirect("/Something-went-wrong?MSG=Analysis And Opinion Paper Page Not Found");
                }
                else
                    Response.Redirect("/Something-went-wrong?MSG=Analysis And Opinion Paper Page Not Found");
            }
        }
        /// <summary>
        /// Copies each row the reader returns into the literals; with several rows, the last one
        /// wins. Text goes into Literal controls unencoded, so any HTML in Descriptions renders as
        /// markup. The reader is disposed only after every row has been read.
        /// </summary>
        void fillData(System.Data.SqlClient.SqlDataReader SqlReader)
        {
            while (SqlReader.Read())
            {
                ltrCategoryTitle.Text = SqlReader["AnalysisAndOpinionPaperCategoryName"].ToString();
                ltrTitle.Text = SqlReader["AnalysisAndOpinionPaperTitle"].ToString();
                // An empty LargeImg leaves ltrImage unset. A value containing "https:" is used as
                // a full URL, and anything else is treated as a file name under the paper image
                // folder, e.g. "a.jpg" becomes /GalveNex/AnalysisAndOpinionPaperImage/a.jpg.
                if (SqlReader["LargeImg"].ToString() != "")
                {
                    if (SqlReader["LargeImg"].ToString().Contains("https:"))
                        ltrImage.Text = "<img src='" + SqlReader["LargeImg"].ToString() + "' alt='" + SqlReader["AnalysisAndOpinionPaperTitleURL"].ToString() + "' title='" + SqlReader["AnalysisAndOpinionPaperTitle"].ToString() + "' />";
                    else
                        ltrImage.Text = "<img src='/GalveNex/AnalysisAndOpinionPaperImage/" + SqlReader["LargeImg"].ToString() + "' alt='" + SqlReader["AnalysisAndOpinionPaperTitleURL"].ToString() + "' title='" + SqlReader["AnalysisAndOpinionPaperTitle"].ToString() + "' />";
                }
                ltrData.Text = SqlReader["Descriptions"].ToString();
                /***********META DATA*******************/
                AddMetaTags(SqlReader["MetaTitle"].ToString(), SqlReader["MetaKeywords"].ToString(), SqlReader["MetaDescriptions"].ToString(),SqlReader["MetaSchema"].ToString());
                /***********META DATA*******************/
            }
            SqlReader.Dispose();
            SqlReader.Close();
        }
        /// <summary>
        /// Writes the row's title, keywords and description into the master page's head controls by
        /// ID. Title and description are reused for the Open Graph and Twitter tags, and the
        /// canonical and URL tags get the full request URL. A missing control ID on the master
        /// makes its assignment throw. A non-empty MetaSchema is registered as a startup script
        /// with addScriptTags false, so it is emitted verbatim and must carry its own script
        /// element.
        /// </summary>
        private void AddMetaTags(string MetaTitle, string MetaKeywords, string MetaDescriptions,string MetaSchema)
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
                 ScriptManager.RegisterStartupScript(this, typeof(Page), "callfn", MetaSchema,false);
        }

    }
}
