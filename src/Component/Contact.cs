using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Contact
    {
        public void SelectRecent5Enquiry(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT FullName, EmailID, PhoneNo, EnquiryType, PostedDate FROM Contact ORDER BY ContactID DESC LIMIT 5");
        }
    }
}
