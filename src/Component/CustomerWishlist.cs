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

        /// <summary>Adds the paper to the member's wishlist: 1 added, -1 already there.</summary>
        public int SaveNewProductOfWishlistCustomerIDWise()
        {
            if (Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM CustomerWishlist WHERE CustomerID = @CustomerID AND WishListID = @WishListID AND WishListType = @WishListType",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID), SqlHelper.Param("@WishListType", WishListType))) > 0)
                return -1;
            return SqlHelper.ExecuteNonQuery("INSERT INTO CustomerWishlist (CustomerID, WishListID, WishListType, PostedDate) VALUES (@CustomerID, @WishListID, @WishListType, @PostedDate)",
                SqlHelper.Param("@CustomerID", CustomerID), SqlHelper.Param("@WishListID", WishListID),
                SqlHelper.Param("@WishListType", WishListType), SqlHelper.Param("@PostedDate", DateTime.Now));
        }

        /// <summary>Removes the paper from the member's wishlist: 1 removed, 0 it was not there.</summary>
        public int DeleteCustomerWishlistByWishListIDAndCustomerID()
        {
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
