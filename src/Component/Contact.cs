/*
 * Records website enquiries and lists the latest ones. SaveNewEnquiry writes the properties as one
 * Contact row and reads its row ID back in the same command. SelectRecent5Enquiry binds the five
 * newest rows to a grid.
 */
using System;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Contact
    {
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string PhoneNo { get; set; }
        public string EmailID { get; set; }
        public string Message { get; set; }
        public string EnquiryType { get; set; }
        public string PageName { get; set; }
        public DateTime PostedDate { get; set; }

        public void SelectRecent5Enquiry(GridView grid)
        {
            // Newest is judged by ContactID, not PostedDate, so the order follows insert order
            // whatever PostedDate holds. With fewer than five rows, every row is shown.
            SqlHelper.BindGridView(grid, "SELECT FullName, EmailID, PhoneNo, EnquiryType, PostedDate FROM Contact ORDER BY ContactID DESC LIMIT 5");
        }

        /// <summary>The new enquiry's ID.</summary>
        public int SaveNewEnquiry()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO Contact (FullName, CompanyName, PhoneNo, EmailID, Message, EnquiryType, PageName, PostedDate)
                VALUES (@FullName, @CompanyName, @PhoneNo, @EmailID, @Message, @EnquiryType, @PageName, @PostedDate); SELECT last_insert_rowid();",
                SqlHelper.Param("@FullName", FullName), SqlHelper.Param("@CompanyName", CompanyName), SqlHelper.Param("@PhoneNo", PhoneNo),
                SqlHelper.Param("@EmailID", EmailID), SqlHelper.Param("@Message", Message), SqlHelper.Param("@EnquiryType", EnquiryType),
                SqlHelper.Param("@PageName", PageName), SqlHelper.Param("@PostedDate", PostedDate)));
        }
    }
}
