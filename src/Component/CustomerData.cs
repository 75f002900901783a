using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class CustomerData
    {
        public int CustomerID { get; set; }
        public string CustomerRegisterBy { get; set; }
        public string CustomerName { get; set; }
        public string CustomerDesignation { get; set; }
        public string CustomerCompany { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerEmailID { get; set; }
        public string CustomerPassword { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerModeOfCommunication { get; set; }
        public string CustomerDP { get; set; }
        public int ActiveStatus { get; set; }
        public DateTime RegistrationDate { get; set; }
        public string UpdatedBy { get; set; }

        public void SelectTop5SelectAllCustomerData(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT CustomerName, CustomerEmailID, CustomerMobileNo, CustomerType, RegistrationDate FROM Customer ORDER BY CustomerID DESC LIMIT 5");
        }

        /// <summary>
        /// A new member: the new ID, or -3 when the e-mail and the mobile number are both registered,
        /// -1 when the e-mail is, -2 when the mobile number is. The member's type is the chosen type's name.
        /// </summary>
        public int SaveNewUserSignupData()
        {
            bool email = Exists("CustomerEmailID = @CustomerEmailID"), mobile = Exists("CustomerMobileNo = @CustomerMobileNo");
            if (email && mobile) return -3;
            if (email) return -1;
            if (mobile) return -2;
            string type = string.IsNullOrEmpty(CustomerRegisterBy) ? null : CustomerRegisterBy;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(
                "INSERT INTO Customer (CustomerType, CustomerRegisterBy, CustomerName, CustomerDesignation, CustomerCompany, CustomerMobileNo, CustomerEmailID, CustomerPassword, CustomerCity, CustomerModeOfCommunication, ActiveStatus, RegistrationDate, UpdatedBy, UpdatedOn) " +
                "VALUES (@CustomerType, @CustomerRegisterBy, @CustomerName, @CustomerDesignation, @CustomerCompany, @CustomerMobileNo, @CustomerEmailID, @CustomerPassword, @CustomerCity, @CustomerModeOfCommunication, @ActiveStatus, @RegistrationDate, @UpdatedBy, @RegistrationDate); SELECT last_insert_rowid();",
                SqlHelper.Param("@CustomerType", type), SqlHelper.Param("@CustomerRegisterBy", type),
                SqlHelper.Param("@CustomerName", CustomerName), SqlHelper.Param("@CustomerDesignation", CustomerDesignation),
                SqlHelper.Param("@CustomerCompany", CustomerCompany), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo),
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerPassword", CustomerPassword),
                SqlHelper.Param("@CustomerCity", CustomerCity), SqlHelper.Param("@CustomerModeOfCommunication", CustomerModeOfCommunication),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@RegistrationDate", RegistrationDate == DateTime.MinValue ? DateTime.Now : RegistrationDate),
                SqlHelper.Param("@UpdatedBy", UpdatedBy)));
        }

        /// <summary>Whether another customer than CustomerID matches the condition.</summary>
        bool Exists(string condition)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Customer WHERE " + condition + " AND CustomerID <> @CustomerID",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo),
                SqlHelper.Param("@CustomerID", CustomerID))) > 0;
        }

        /// <summary>The member's own details: 1 saved, -1 the e-mail, -2 the mobile number belongs to another customer.</summary>
        public int UpdateCustomerDataByCustomerIDfromfrontend()
        {
            if (Exists("CustomerEmailID = @CustomerEmailID")) return -1;
            if (Exists("CustomerMobileNo = @CustomerMobileNo")) return -2;
            return SqlHelper.ExecuteNonQuery(
                "UPDATE Customer SET CustomerName = @CustomerName, CustomerMobileNo = @CustomerMobileNo, CustomerEmailID = @CustomerEmailID, CustomerCompany = @CustomerCompany, " +
                "CustomerCity = @CustomerCity, CustomerDesignation = @CustomerDesignation, CustomerModeOfCommunication = @CustomerModeOfCommunication, UpdatedOn = @UpdatedOn WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@CustomerName", CustomerName), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo),
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerCompany", CustomerCompany),
                SqlHelper.Param("@CustomerCity", CustomerCity), SqlHelper.Param("@CustomerDesignation", CustomerDesignation),
                SqlHelper.Param("@CustomerModeOfCommunication", CustomerModeOfCommunication), SqlHelper.Param("@UpdatedOn", DateTime.Now),
                SqlHelper.Param("@CustomerID", CustomerID));
        }

        public int UpdateCustomerProfileImageByCustomerID()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Customer SET CustomerDP = @CustomerDP, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@CustomerDP", CustomerDP), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@CustomerID", CustomerID));
        }

        /// <summary>Sign-in: the active customer with this e-mail and password.</summary>
        public SqlDataReader SelectCustomerDataByCustomerEmailIDAndCustomerPassword()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM Customer WHERE CustomerEmailID = @CustomerEmailID AND CustomerPassword = @CustomerPassword AND ActiveStatus = 1",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerPassword", CustomerPassword));
        }

        public SqlDataReader SelectCustomerPasswordBCustomerEmailIDForForgetPasword()
        {
            return SqlHelper.ExecuteReader("SELECT CustomerName, CustomerPassword FROM Customer WHERE CustomerEmailID = @CustomerEmailID",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID));
        }
    }
}
