/*
 * Route constraint that accepts a request only when its category and title URL values name an
 * existing conclusion paper. Match resolves the ConclusionPaperCategoryNameURL value to a category
 * ID, then looks up a paper by the ConclusionPaperTitleURL value within that category.
 */
using Component;
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Routing;

namespace CyleVio
{
    public class isOtherConclusionPaper : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            ConclusionPaperCategory ObjConclusionPaperCategory = new ConclusionPaperCategory();
            Int32 intConclusionPaperCategoryID = Convert.ToInt32(ObjConclusionPaperCategory.SelectConclusionPaperCategoryIDbyCategoryNameURL(Convert.ToString(values["ConclusionPaperCategoryNameURL"])));

            ConclusionPaperData ObjConclusionPaperData = new ConclusionPaperData();
            ObjConclusionPaperData.ConclusionPaperCategoryID = intConclusionPaperCategoryID;
            // The session is read on every route match; while routing there is none yet, and then
            // only public papers match.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["CustomerID"] != null)
                ObjConclusionPaperData.DisplayForUserOrPublic = 0;
            else
                ObjConclusionPaperData.DisplayForUserOrPublic = 1;
            // Convert.ToInt32 turns a null result into 0, and any ID of 0 or below fails the
            // match, so routing tries the next route.
            Int32 intResult = Convert.ToInt32(ObjConclusionPaperData.SelectConclusionPaperIDbyCategoryIDAndNameURL(Convert.ToString(values["ConclusionPaperTitleURL"])));
            if (intResult > 0)
                return true;
            else
                return false;
        }
    }
}
