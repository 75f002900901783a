using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class Subscribe
    {
        public void SelectRecent5Subscriptiondata(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT EmailID, PostedDate FROM Subscribe ORDER BY SubscribeID DESC LIMIT 5");
        }
    }
}
