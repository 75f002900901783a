using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class CustomerData
    {
        public int CustomerID { get; set; }
        /// <summary>The user type's name (stored as CustomerType too).</summary>
        public string CustomerRegisterBy { get; set; }
        /// <summary>The name; for the admin's list the user-type filter ("" for all).</summary>
        public string CustomerName { get; set; }
        public string CustomerDesignation { get; set; }
        public string CustomerCompany { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerEmailID { get; set; }
        public string CustomerPassword { get; set; }
        public string CustomerCity { get; set; }
        public string CustomerModeOfCommunication { get; set; }
        public int ActiveStatus { get; set; }
        public DateTime RegistrationDate { get; set; }
        /// <summary>The admin's name; for the admin's list and export the search text.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }
        /// <summary>The admin list's page, from 1.</summary>
        public int PageIndex { get; set; }
        /// <summary>Customer IDs for the list's status change and delete ("3,5").</summary>
        public string WhereIDData { get; set; }
        /// <summary>The new status, "1" or "0".</summary>
        public string WhereActiveStatus { get; set; }

        public void SelectTop5SelectAllCustomerData(GridView grid)
        {
            SqlHelper.BindGridView(grid, "SELECT CustomerName, CustomerEmailID, CustomerMobileNo, CustomerType, RegistrationDate FROM Customer ORDER BY CustomerID DESC LIMIT 5");
        }

        /// <summary>The new CustomerID; -3 a customer has this e-mail and mobile, -1 the e-mail exists, -2 the mobile exists.</summary>
        public int SaveNewUserSignupData()
        {
            int found = Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT CASE
                WHEN EXISTS (SELECT 1 FROM Customer WHERE CustomerEmailID = @Email AND CustomerMobileNo = @Mobile) THEN -3
                WHEN EXISTS (SELECT 1 FROM Customer WHERE CustomerEmailID = @Email) THEN -1
                WHEN EXISTS (SELECT 1 FROM Customer WHERE CustomerMobileNo = @Mobile) THEN -2 ELSE 0 END",
                SqlHelper.Param("@Email", CustomerEmailID), SqlHelper.Param("@Mobile", CustomerMobileNo)));
            if (found != 0) return found;
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO Customer (CustomerType, CustomerRegisterBy, CustomerName, CustomerDesignation, CustomerCompany,
                CustomerMobileNo, CustomerEmailID, CustomerPassword, CustomerCity, CustomerModeOfCommunication, ActiveStatus, RegistrationDate)
                VALUES (@Type, @Type, @Name, @Designation, @Company, @Mobile, @Email, @Password, @City, @Mode, @ActiveStatus, @RegistrationDate);
                SELECT last_insert_rowid()",
                SqlHelper.Param("@Type", string.IsNullOrEmpty(CustomerRegisterBy) ? null : CustomerRegisterBy), SqlHelper.Param("@Name", CustomerName),
                SqlHelper.Param("@Designation", CustomerDesignation), SqlHelper.Param("@Company", CustomerCompany), SqlHelper.Param("@Mobile", CustomerMobileNo),
                SqlHelper.Param("@Email", CustomerEmailID), SqlHelper.Param("@Password", CustomerPassword), SqlHelper.Param("@City", CustomerCity),
                SqlHelper.Param("@Mode", CustomerModeOfCommunication), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@RegistrationDate", RegistrationDate)));
        }

        // ---------------------------------------------------------------- admin

        public SqlDataReader SelectCustomerByCustomerID()
        {
            return SqlHelper.ExecuteReader(@"SELECT CustomerType, CustomerRegisterBy, GoogleID, FBID, CustomerName, CustomerCompany, CustomerCity, CustomerDesignation,
                CustomerModeOfCommunication, CustomerEmailID, CustomerMobileNo, CustomerPassword, ActiveStatus FROM Customer WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@CustomerID", CustomerID));
        }

        /// <summary>1 saved, -1 another customer has the e-mail, -2 another has the mobile.</summary>
        public int UpdateCustomerDataByCustomerIDAdmin()
        {
            int found = Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT CASE
                WHEN EXISTS (SELECT 1 FROM Customer WHERE CustomerEmailID = @Email AND CustomerID <> @CustomerID) THEN -1
                WHEN EXISTS (SELECT 1 FROM Customer WHERE CustomerMobileNo = @Mobile AND CustomerID <> @CustomerID) THEN -2 ELSE 0 END",
                SqlHelper.Param("@Email", CustomerEmailID), SqlHelper.Param("@Mobile", CustomerMobileNo), SqlHelper.Param("@CustomerID", CustomerID)));
            if (found != 0) return found;
            SqlHelper.ExecuteNonQuery(@"UPDATE Customer SET CustomerName = @Name, CustomerCompany = @Company, CustomerCity = @City, CustomerDesignation = @Designation,
                CustomerModeOfCommunication = @Mode, CustomerMobileNo = @Mobile, CustomerEmailID = @Email, CustomerPassword = @Password,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@Name", CustomerName), SqlHelper.Param("@Company", CustomerCompany), SqlHelper.Param("@City", CustomerCity),
                SqlHelper.Param("@Designation", CustomerDesignation), SqlHelper.Param("@Mode", CustomerModeOfCommunication),
                SqlHelper.Param("@Mobile", CustomerMobileNo), SqlHelper.Param("@Email", CustomerEmailID), SqlHelper.Param("@Password", CustomerPassword),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn),
                SqlHelper.Param("@CustomerID", CustomerID));
            return 1;
        }

        const int PageSize = 10;
        const string Search = " WHERE (CustomerName LIKE @Search OR CustomerEmailID LIKE @Search OR CustomerMobileNo LIKE @Search)";

        /// <summary>
        /// One page of the admin's list (UpdatedBy the search text, CustomerName the user type or "", PageIndex from 1):
        /// Tables[0] the rows, Tables[1] the column Total.
        /// </summary>
        public DataSet SelectAllDataCustomerDataBYAjax()
        {
            string where = Search + " AND (@Type = '' OR CustomerType = @Type)";
            return SqlHelper.ExecuteDataSet(@"SELECT ROW_NUMBER() OVER (ORDER BY CustomerID DESC) AS sno, CustomerID, CustomerType, CustomerRegisterBy, CustomerName,
                CustomerEmailID, CustomerMobileNo, RegistrationDate, ActiveStatus FROM Customer" + where + @" ORDER BY CustomerID DESC LIMIT @Size OFFSET @Skip;
                SELECT COUNT(*) AS Total FROM Customer" + where,
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"), SqlHelper.Param("@Type", CustomerName ?? ""),
                SqlHelper.Param("@Size", PageSize), SqlHelper.Param("@Skip", (Math.Max(PageIndex, 1) - 1) * PageSize));
        }

        /// <summary>Every customer matching the search text (UpdatedBy), for the Excel download.</summary>
        public DataSet SelectAllExportCustomerData()
        {
            return SqlHelper.ExecuteDataSet(@"SELECT ROW_NUMBER() OVER (ORDER BY CustomerID) AS sno, CustomerType, CustomerName, CustomerDesignation, CustomerCompany,
                CustomerEmailID, CustomerMobileNo, CustomerCity, CustomerModeOfCommunication, RegistrationDate, ActiveStatus FROM Customer" + Search + " ORDER BY CustomerID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Sets ActiveStatus = WhereActiveStatus for the WhereIDData customers: 1 done.</summary>
        public int UpdateDataStatusByAjaxType()
        {
            List<SqlParameter> ps = IDs();
            if (ps.Count == 0) return 0;
            ps.Add(SqlHelper.Param("@ActiveStatus", Convert.ToInt32(WhereActiveStatus)));
            SqlHelper.ExecuteNonQuery("UPDATE Customer SET ActiveStatus = @ActiveStatus WHERE CustomerID IN (" + InList(ps) + ")", ps.ToArray());
            return 1;
        }

        /// <summary>Deletes the WhereIDData customers: 1 done, 547 related records exist.</summary>
        public int DeleteDataByAjaxType()
        {
            List<SqlParameter> ps = IDs();
            if (ps.Count == 0) return 0;
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Customer WHERE CustomerID IN (" + InList(ps) + ")", ps.ToArray()) == 547 ? 547 : 1;
        }

        List<SqlParameter> IDs()
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            foreach (string id in (WhereIDData ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                ps.Add(SqlHelper.Param("@ID" + ps.Count, Convert.ToInt32(id)));
            return ps;
        }

        static string InList(List<SqlParameter> ps)
        {
            return string.Join(",", ps.FindAll(p => p.ParameterName.StartsWith("@ID")).ConvertAll(p => p.ParameterName));
        }
    }
}
