/*
 * Route constraint that accepts a request only when its category and title URL values name an
 * existing analysis or opinion paper. Match looks up the category ID from the
 * AnalysisAndOpinionPaperCategoryNameURL value. It then asks for a paper ID within that category
 * for the AnalysisAndOpinionPaperTitleURL value, and matches when that ID is positive.
 */
using Component;
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Routing;

namespace CyleVio
{
    public class isOtherAnalysisAndOpinionPaper : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            AnalysisAndOpinionPaperCategory ObjAnalysisAndOpinionPaperCategory = new AnalysisAndOpinionPaperCategory();
            // Each match makes two lookups. A missing route value becomes an empty string, and a
            // null lookup result becomes 0.
            Int32 intAnalysisAndOpinionPaperCategoryID = Convert.ToInt32(ObjAnalysisAndOpinionPaperCategory.SelectAnalysisAndOpinionPaperCategoryIDbyCategoryNameURL(Convert.ToString(values["AnalysisAndOpinionPaperCategoryNameURL"])));

            AnalysisAndOpinionPaperData ObjAnalysisAndOpinionPaperData = new AnalysisAndOpinionPaperData();
            ObjAnalysisAndOpinionPaperData.AnalysisAndOpinionPaperCategoryID = intAnalysisAndOpinionPaperCategoryID;
            // Signed-in users may match members-only papers. Anonymous requests match only public
            // ones, so the route returns false for them. While routing there is no session yet.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["CustomerID"] != null)
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 0;
            else
                ObjAnalysisAndOpinionPaperData.DisplayForUserOrPublic = 1;
            Int32 intResult = Convert.ToInt32(ObjAnalysisAndOpinionPaperData.SelectAnalysisAndOpinionPaperIDbyCategoryIDAndNameURL(Convert.ToString(values["AnalysisAndOpinionPaperTitleURL"])));
            // Zero or below fails the constraint, and routing moves on to the next route.
            if (intResult > 0)
                return true;
            else
                return false;
        }
    }
}
