/*
 * Exposes a script-callable web method that turns a search term into ready-made HTML for an
 * autocomplete drop-down. GetAutoSearchCompleteData passes the term, a user type and a visibility
 * flag to a data component, then walks the first result table. For each row whose Type it
 * recognizes, it emits one list item with a link, an image and a caption chosen for that type.
 * Database text is HTML-encoded before being written into the markup. The whole fragment comes
 * back as the single element of a string list, or as a no-matches block when the table is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.Services;


namespace CyleVio
{
    /// <summary>
    /// ScriptService lets client script call these methods and receive JSON instead of SOAP.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService2 : System.Web.Services.WebService
    {
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// EnableSession is needed so the method can see whether a customer is logged in.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<string> GetAutoSearchCompleteData(string SearchAutoText, string DisplayForUserOrPublic, string UserType)
        {
            List<string> result = new List<string>();
            // Collects the markup for every row so it can be returned as one string.
            StringBuilder sb = new StringBuilder();
            Component.AnalysisAndOpinionPaperData objAnaOpinionPaper = new Component.AnalysisAndOpinionPaperData();
            // The caller's DisplayForUserOrPublic is honoured only for a session holding a
            // CustomerID; callers without one are always sent 1. Convert.ToInt16 throws on a
            // non-numeric value.
            if (Session != null && Session["CustomerID"] != null)
                objAnaOpinionPaper.DisplayForUserOrPublic =Convert.ToInt16(DisplayForUserOrPublic);
            else
                objAnaOpinionPaper.DisplayForUserOrPublic = 1;
            // The search text is handed to the component in its UpdatedBy property and the user
            // type in AnalysisAndOpinionPaperTitle. UserType.ToString() throws when UserType is
            // null.
            objAnaOpinionPaper.UpdatedBy = SearchAutoText;
            objAnaOpinionPaper.AnalysisAndOpinionPaperTitle =UserType.ToString();
            DataSet dsSearchResults = objAnaOpinionPaper.AutoSearchTextResultForData();

            // Only the first table is read; when it has no rows, the no-matches block below is
            // returned instead of a list.
            if (dsSearchResults.Tables[0].Rows.Count > 0)
            {
                sb.Append("<ul>");
                // Each branch below handles one Type value. A row with any other Type adds
                // nothing, so a table whose rows all have unknown types yields an empty ul
                // element.
                for (int i = 0; i < dsSearchResults.Tables[0].Rows.Count; i++)
                {
                    // Analysis papers link to /analysis/ followed by the category slug and the
                    // title slug, each attribute-encoded so a quote in the data cannot close the
                    // href.
                    if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "AnalysisAndOpinionPaper")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='/analysis/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["CategoryUrl"].ToString()) + "/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        // A value containing https: is used as a full image address; anything else
                        // is taken as a file name under this type's image folder. Every branch
                        // repeats this rule with its own folder.
                        if(dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/GalveNex/AnalysisAndOpinionPaperImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        // Title and category are element text, so HtmlEncode is used here rather
                        // than the attribute encoding used inside tags. The last span carries a
                        // fixed label naming the content type, and each branch writes its own
                        // label.
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "</span><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Analysis & Opinion Paper</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                    else if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "ConclusionPaper")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='/conclusion/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["CategoryUrl"].ToString()) + "/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        if (dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/GalveNex/ConclusionPaperImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "</span><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Conclusion Paper</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                    else if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "Conference")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        if (dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/DALTAVOImages/ConferenceImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "</span><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Conference</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                    else if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "Workshop")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        if (dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/GalveNex/WorkshopImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "</span><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Workshop</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                    else if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "Reports")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='/best-selling-report' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        if (dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/GalveNex/BestSellingReportImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "</span><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Research Reports and Benchmarking</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                    else if (dsSearchResults.Tables[0].Rows[i]["Type"].ToString() == "ForumSessions")
                    {
                        sb.Append("<li class='containerFluidNgScope'>");
                        sb.Append("<a href='/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='Click her to view details' target='_blank'>");
                        sb.Append("<div class='form-inline clearfix'>");
                        if (dsSearchResults.Tables[0].Rows[i]["Images"].ToString().Contains("https:"))
                            sb.Append("<div class='ProductImgl'><img src='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        else
                            sb.Append("<div class='ProductImgl'><img src='/GalveNex/ForumSessionssImage/" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Images"].ToString()) + "' alt='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["TitleUrl"].ToString()) + "' title='" + HttpUtility.HtmlAttributeEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString()) + "'></div>");
                        // For this type CategoryUrl holds a date, printed as weekday, two-digit
                        // day, month name and four-digit year, and Category is shown as the
                        // speaker.
                        sb.Append("<div class='ProductInfo'><span>" + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Title"].ToString())+"<br/>On  "+Convert.ToDateTime(dsSearchResults.Tables[0].Rows[i]["CategoryUrl"]).ToString("dddd, dd MMMM yyyy") + "</span><span>Speaker By " + HttpUtility.HtmlEncode(dsSearchResults.Tables[0].Rows[i]["Category"].ToString()) + "</span><span>Forum Sessions</span></div>");
                        sb.Append("</div>");
                        sb.Append("</a>");
                        sb.Append("</li>");
                    }
                }
                sb.Append("</ul>");
            }
            else
                sb.Append("<div class='ls-no-search-results'> <div class='content-asset'> <h3>We didn't find any matches</h3></div> </div>");
            // The dataset is released once all the markup has been built from it.
            dsSearchResults.Dispose();
            dsSearchResults.Clear();
            // The list always holds exactly one string: either the complete HTML list or the
            // no-matches block.
            result.Add(sb.ToString());
            return result;
        }

    }
}
