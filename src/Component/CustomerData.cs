using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class CustomerData
    {
        public void SelectTop5SelectAllCustomerData(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT CustomerName, CustomerEmailID, CustomerMobileNo, CustomerType, RegistrationDate FROM Customer ORDER BY CustomerID DESC LIMIT 5");
        }
    }
}
