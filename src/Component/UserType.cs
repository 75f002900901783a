using System.Data;
using DataAccessLayer;

namespace Component
{
    public class UserType
    {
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
    }
}
