/*
 * Keeps each member's saved papers in CustomerWishlist, one row per CustomerID, WishListID and
 * WishListType, where WishListID is the ID of a paper in the table that the type names. Adding a
 * paper first checks for that same triple, so a paper is saved only once. Removal works either by
 * the row's own CustomerWishListID or by the triple, and a lookup by the triple tells a page
 * whether the paper is already saved. Listing joins the rows back to the paper and category tables
 * of each type.
 */
using System;
using System.Data;
using DataAccessLayer;

namespace Component
{
    public class CustomerWishlist
    {
        public int CustomerID { get; set; }
        public int WishListID { get; set; }
        public string WishListType { get; set; }
        public int CustomerWishListID { get; set; }

        /// <summary>Adds the paper to the member's wishlist: 1 added, -1 already there.</summary>
        public int SaveNewProductOfWishlistCustomerIDWise()
        {
            // The type is part of the match, so paper 7 saved as an analysis paper does not block
            // paper 7 saved as a conclusion paper.
            if (Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM CustomerWishlist WHERE CustomerID = @CustomerID AND WishListID = @WishListID AND WishListType = @WishListType",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID), SqlHelper.Param("@WishListType", WishListType))) > 0)
                return -1;
            // Reached only when the count was 0; the returned value is the insert's row count, and
            // PostedDate is stamped with the server's local time.
            return SqlHelper.ExecuteNonQuery("INSERT INTO CustomerWishlist (CustomerID, WishListID, WishListType, PostedDate) VALUES (@CustomerID, @WishListID, @WishListType, @PostedDate)",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID),
                SqlHelper.Param("@WishListType", WishListType), SqlHelper.Param("@PostedDate", DateTime.Now));
        }

        /// <summary>The member's wishlist: Tables[0] analysis papers, Tables[1] conclusion papers, newest first.</summary>
        public DataSet SelectAllWishlistDataByCustomerID()
        {
            // The two statements give two tables. Rows whose WishListType is neither 'Analysis
            // Paper' nor 'Conclusion Paper', or whose paper or category row no longer exists, are
            // dropped from both by the inner joins.
            return SqlHelper.ExecuteDataSet(
                "SELECT w.CustomerWishListID, p.AnalysisAndOpinionPaperID, p.AnalysisAndOpinionPaperTitle, p.AnalysisAndOpinionPaperTitleURL, p.SmallImg, p.SmallDescription, c.AnalysisAndOpinionPaperCategoryName, c.AnalysisAndOpinionPaperCategoryNameURL " +
                "FROM CustomerWishlist w JOIN AnalysisAndOpinionPaper p ON p.AnalysisAndOpinionPaperID = w.WishListID JOIN AnalysisAndOpinionPaperCategory c ON c.AnalysisAndOpinionPaperCategoryID = p.AnalysisAndOpinionPaperCategoryID " +
                "WHERE w.CustomerID = @CustomerID AND w.WishListType = 'Analysis Paper' ORDER BY w.CustomerWishListID DESC; " +
                "SELECT w.CustomerWishListID, p.ConclusionPaperID, p.ConclusionPaperTitle, p.ConclusionPaperTitleURL, p.SmallImg, p.SmallDescription, c.ConclusionPaperCategoryName, c.ConclusionPaperCategoryNameURL " +
                "FROM CustomerWishlist w JOIN ConclusionPaper p ON p.ConclusionPaperID = w.WishListID JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID " +
                "WHERE w.CustomerID = @CustomerID AND w.WishListType = 'Conclusion Paper' ORDER BY w.CustomerWishListID DESC",
                SqlHelper.Param("@CustomerID", CustomerID));
        }

        /// <summary>1 when the wishlist row was removed.</summary>
        public int DeleteCustomerWishlistByCustomerWishListIDForFrontEnd()
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM CustomerWishlist WHERE CustomerWishListID = @CustomerWishListID",
                SqlHelper.Param("@CustomerWishListID", CustomerWishListID));
        }

        /// <summary>Removes the paper from the member's wishlist: 1 removed, 0 it was not there.</summary>
        public int DeleteCustomerWishlistByWishListIDAndCustomerID()
        {
            // Any positive row count collapses to 1, so two matching rows still report 1.
            return SqlHelper.ExecuteNonQuery("DELETE FROM CustomerWishlist WHERE CustomerID = @CustomerID AND WishListID = @WishListID AND WishListType = @WishListType",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID), SqlHelper.Param("@WishListType", WishListType)) > 0 ? 1 : 0;
        }

        /// <summary>The member's wishlist row for the paper, if it is there.</summary>
        public DataSet SelectCustomerWishlistByCustomerIDAndWishListID()
        {
            return SqlHelper.ExecuteDataSet("SELECT CustomerWishListID, WishListID, WishListType FROM CustomerWishlist WHERE CustomerID = @CustomerID AND WishListID = @WishListID AND WishListType = @WishListType",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID), SqlHelper.Param("@WishListType", WishListType));
        }
    }
}
