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
    }
}
