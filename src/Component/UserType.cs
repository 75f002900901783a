using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class UserType
    {
        public int UserTypeID { get; set; }
        /// <summary>The name; for the list also the status filter ("ActiveStatus=1"), for the bulk update the action (Active/InActive/Delete).</summary>
        public string UserTypeName { get; set; }
        public string UserTypeNameURL { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        /// <summary>Every user type, for the admin's user-type check lists.</summary>
        public DataSet SelectAllUserTypeForAdmin()
        {
            return SqlHelper.ExecuteDataSet("SELECT UserTypeID, UserTypeName FROM UserType ORDER BY DisplayOrder");
        }

        /// <summary>The active user types a visitor chooses from when signing up.</summary>
        public DataSet SelectAllActiveUserTypeForAdmin()
        {
            return SqlHelper.ExecuteDataSet("SELECT UserTypeID, UserTypeName FROM UserType WHERE ActiveStatus = 1 ORDER BY DisplayOrder");
        }

        public SqlDataReader SelectUserTypeByID()
        {
            return SqlHelper.ExecuteReader("SELECT UserTypeName, DisplayOrder, ActiveStatus FROM UserType WHERE UserTypeID = @UserTypeID",
                SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM UserType"));
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewUserType()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO UserType (UserTypeName, UserTypeNameURL, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@UserTypeName, @UserTypeNameURL, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)",
                SqlHelper.Param("@UserTypeName", UserTypeName), SqlHelper.Param("@UserTypeNameURL", UserTypeNameURL),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now));
            return 1;
        }

        /// <summary>1 saved, -1 another user type has the name.</summary>
        public int UpdateUserTypeByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE UserType SET UserTypeName = @UserTypeName, UserTypeNameURL = @UserTypeNameURL, DisplayOrder = @DisplayOrder,
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE UserTypeID = @UserTypeID",
                SqlHelper.Param("@UserTypeName", UserTypeName), SqlHelper.Param("@UserTypeNameURL", UserTypeNameURL),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn), SqlHelper.Param("@UserTypeID", UserTypeID));
            return 1;
        }

        bool NameTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM UserType WHERE UserTypeName = @UserTypeName AND UserTypeID <> @UserTypeID",
                SqlHelper.Param("@UserTypeName", UserTypeName), SqlHelper.Param("@UserTypeID", UserTypeID))) > 0;
        }

        /// <summary>Binds the list: UserTypeName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllUserType(GridView grid)
        {
            string where = AdminList.Filter(UserTypeName);
            SqlHelper.BindGridView(grid, "SELECT UserTypeID, UserTypeName, DisplayOrder, ActiveStatus, UpdatedOn FROM UserType WHERE UserTypeName LIKE @Search" + where + " ORDER BY DisplayOrder, UserTypeID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when customers or content still use the user type.</summary>
        public int DeletUserTypeByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM UserType WHERE UserTypeID = @UserTypeID", SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        public int UpdateUserTypeDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE UserType SET DisplayOrder = @DisplayOrder WHERE UserTypeID = @UserTypeID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@UserTypeID", UserTypeID));
        }

        /// <summary>UserTypeName is Active, InActive or Delete, UpdatedBy the IDs ("3,5"): 1 done, 547 related records exist.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("UserType", "UserTypeID", UserTypeName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
