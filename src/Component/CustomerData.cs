/*
 * Handles customer accounts for the member pages and the admin screens: sign-up, sign-in, profile
 * edits, password reset, and the admin's paged list, export, bulk status change and delete. Every
 * write of CustomerPassword here goes through HashPassword, and sign-in checks against the stored
 * salt:hash with PasswordMatches. Before each write that sets them, Exists checks that the e-mail
 * and mobile number are unique, excluding the current CustomerID. Several properties also serve as
 * inputs for other methods, such as UpdatedBy as search text and CustomerName as the type filter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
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

        /// <summary>
        /// A new member: the new ID, or -3 when the e-mail and the mobile number are both registered,
        /// -1 when the e-mail is, -2 when the mobile number is. The member's type is the chosen type's name.
        /// </summary>
        public int SaveNewUserSignupData()
        {
            // Both checks run before either result is used, so a double clash can be reported as
            // -3. CustomerID is still 0 on a new object, so Exists excludes only a row with ID 0.
            bool email = Exists("CustomerEmailID = @CustomerEmailID"), mobile = Exists("CustomerMobileNo = @CustomerMobileNo");
            if (email && mobile) return -3;
            if (email) return -1;
            if (mobile) return -2;
            // An empty registration type is stored as null rather than "", and the same value
            // fills both CustomerType and CustomerRegisterBy.
            string type = string.IsNullOrEmpty(CustomerRegisterBy) ? null : CustomerRegisterBy;
            // The insert and last_insert_rowid() run in one command, so the scalar is the new
            // row's ID. UpdatedOn gets the same value as RegistrationDate, which is the current
            // time when RegistrationDate was left at DateTime.MinValue.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(
                "INSERT INTO Customer (CustomerType, CustomerRegisterBy, CustomerName, CustomerDesignation, CustomerCompany, CustomerMobileNo, CustomerEmailID, CustomerPassword, CustomerCity, CustomerModeOfCommunication, ActiveStatus, RegistrationDate, UpdatedBy, UpdatedOn) " +
                "VALUES (@CustomerType, @CustomerRegisterBy, @CustomerName, @CustomerDesignation, @CustomerCompany, @CustomerMobileNo, @CustomerEmailID, @CustomerPassword, @CustomerCity, @CustomerModeOfCommunication, @ActiveStatus, @RegistrationDate, @UpdatedBy, @RegistrationDate); SELECT last_insert_rowid();",
                SqlHelper.Param("@CustomerType", type), SqlHelper.Param("@CustomerRegisterBy", type),
                SqlHelper.Param("@CustomerName", CustomerName), SqlHelper.Param("@CustomerDesignation", CustomerDesignation),
                SqlHelper.Param("@CustomerCompany", CustomerCompany), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo),
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerPassword", HashPassword(CustomerPassword)),
                SqlHelper.Param("@CustomerCity", CustomerCity), SqlHelper.Param("@CustomerModeOfCommunication", CustomerModeOfCommunication),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@RegistrationDate", RegistrationDate == DateTime.MinValue ? DateTime.Now : RegistrationDate),
                SqlHelper.Param("@UpdatedBy", UpdatedBy)));
        }

        /// <summary>Whether another customer than CustomerID matches the condition.</summary>
        bool Exists(string condition)
        {
            // Both the e-mail and mobile parameters are bound on every call, whichever one the
            // condition names, so one parameter list serves every condition. A count above zero
            // means a clash.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Customer WHERE " + condition + " AND CustomerID <> @CustomerID",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@CustomerMobileNo", CustomerMobileNo),
                SqlHelper.Param("@CustomerID", CustomerID))) > 0;
        }

        /// <summary>The member's own details: 1 saved, -1 the e-mail, -2 the mobile number belongs to another customer.</summary>
        public int UpdateCustomerDataByCustomerIDfromfrontend()
        {
            // Unlike sign-up, the e-mail check returns at once, so when both clash the caller sees
            // only -1.
            if (Exists("CustomerEmailID = @CustomerEmailID")) return -1;
            if (Exists("CustomerMobileNo = @CustomerMobileNo")) return -2;
            // Returns the affected row count, so 0 means no row had this CustomerID. Password,
            // status and picture are not touched.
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
            // Returns the row count. Only the picture path and the audit fields change.
            return SqlHelper.ExecuteNonQuery("UPDATE Customer SET CustomerDP = @CustomerDP, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@CustomerDP", CustomerDP), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@CustomerID", CustomerID));
        }

        /// <summary>Sign-in: the active customer with this e-mail and password (checked against the stored hash), or no row.</summary>
        public SqlDataReader SelectCustomerDataByCustomerEmailIDAndCustomerPassword()
        {
            // First fetches only the stored salt:hash of an active account. It is null for an
            // unknown or inactive e-mail, which PasswordMatches treats as no match.
            object stored = SqlHelper.ExecuteScalar("SELECT CustomerPassword FROM Customer WHERE CustomerEmailID = @CustomerEmailID AND ActiveStatus = 1",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID));
            // The match result goes in as @Match, so a wrong password yields a reader with no rows
            // rather than an error. That is the same result as for an unknown e-mail.
            return SqlHelper.ExecuteReader("SELECT * FROM Customer WHERE CustomerEmailID = @CustomerEmailID AND ActiveStatus = 1 AND @Match = 1",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID), SqlHelper.Param("@Match", PasswordMatches(CustomerPassword, stored as string) ? 1 : 0));
        }

        /// <summary>Forgot password: gives the customer with this e-mail a new random password, stored hashed, and returns it.</summary>
        public string ResetCustomerPasswordByCustomerEmailID()
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"; // 32 signs, so every byte picks one evenly
            byte[] random = new byte[12];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(random);
            // 256 is a multiple of 32, so b % 32 gives each sign equal odds. Twelve bytes give 12
            // signs of 5 bits each, 60 bits in all.
            CustomerPassword = new string(random.Select(b => chars[b % chars.Length]).ToArray());
            // The row count is not read. For an e-mail with no account nothing changes, but the
            // generated password is still returned and left in CustomerPassword.
            SqlHelper.ExecuteNonQuery("UPDATE Customer SET CustomerPassword = @CustomerPassword, UpdatedOn = @UpdatedOn WHERE CustomerEmailID = @CustomerEmailID",
                SqlHelper.Param("@CustomerPassword", HashPassword(CustomerPassword)), SqlHelper.Param("@UpdatedOn", DateTime.Now),
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID));
            return CustomerPassword;
        }

        /// <summary>A password as stored: "salt:hash" in base64, PBKDF2 (SHA-256) over a random salt of its own.</summary>
        static string HashPassword(string password)
        {
            // A fresh 16-byte salt on each call means hashing one password twice gives different
            // strings. Stored values can only be checked through PasswordMatches, never compared
            // directly.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(Pbkdf2(password, salt));
        }

        static byte[] Pbkdf2(string password, byte[] salt)
        {
            // Runs 10,000 iterations of HMAC-SHA256 and yields 32 bytes. Changing either number
            // makes every existing stored hash fail to match.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256)) return kdf.GetBytes(32);
        }

        /// <summary>Whether the password is the one whose "salt:hash" is stored.</summary>
        static bool PasswordMatches(string password, string stored)
        {
            // A null stored value becomes "", which splits into one part and fails the two-part
            // test.
            string[] parts = (stored ?? "").Split(':');
            if (password == null || parts.Length != 2) return false;
            // The stored salt is reused so the same key is derived again. A stored half that is
            // not valid base64 throws FormatException here.
            byte[] hash = Pbkdf2(password, Convert.FromBase64String(parts[0])), expected = Convert.FromBase64String(parts[1]);
            // The length difference and every byte difference are ORed into diff without stopping
            // early, so the loop runs its full length wherever the first difference lies. Any
            // nonzero bit means no match.
            int diff = hash.Length ^ expected.Length;
            for (int i = 0; i < hash.Length && i < expected.Length; i++) diff |= hash[i] ^ expected[i];
            return diff == 0;
        }

        /// <summary>The customer's row, to sign a member back in when the payment gateway returns.</summary>
        public SqlDataReader SelectCustomerDataByCustomerIDForFront()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM Customer WHERE CustomerID = @CustomerID", SqlHelper.Param("@CustomerID", CustomerID));
        }

        public SqlDataReader SelectCustomerPasswordBCustomerEmailIDForForgetPasword()
        {
            // The CustomerPassword read here is the stored salt:hash string, not the password
            // itself.
            return SqlHelper.ExecuteReader("SELECT CustomerName, CustomerPassword FROM Customer WHERE CustomerEmailID = @CustomerEmailID",
                SqlHelper.Param("@CustomerEmailID", CustomerEmailID));
        }

        // ---------------------------------------------------------------- admin

        public SqlDataReader SelectCustomerByCustomerID()
        {
            return SqlHelper.ExecuteReader(@"SELECT CustomerType, CustomerRegisterBy, GoogleID, FBID, CustomerName, CustomerCompany, CustomerCity, CustomerDesignation,
                CustomerModeOfCommunication, CustomerEmailID, CustomerMobileNo, ActiveStatus FROM Customer WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@CustomerID", CustomerID));
        }

        /// <summary>1 saved, -1 another customer has the e-mail, -2 another has the mobile. An empty CustomerPassword keeps the stored one.</summary>
        public int UpdateCustomerDataByCustomerIDAdmin()
        {
            if (Exists("CustomerEmailID = @CustomerEmailID")) return -1;
            if (Exists("CustomerMobileNo = @CustomerMobileNo")) return -2;
            // The COALESCE carries the empty-password rule: the null parameter falls back to the
            // column's own value. UpdatedOn comes from the property, not the clock.
            SqlHelper.ExecuteNonQuery(@"UPDATE Customer SET CustomerName = @Name, CustomerCompany = @Company, CustomerCity = @City, CustomerDesignation = @Designation,
                CustomerModeOfCommunication = @Mode, CustomerMobileNo = @Mobile, CustomerEmailID = @Email, CustomerPassword = COALESCE(@Password, CustomerPassword),
                ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CustomerID = @CustomerID",
                SqlHelper.Param("@Name", CustomerName), SqlHelper.Param("@Company", CustomerCompany), SqlHelper.Param("@City", CustomerCity),
                SqlHelper.Param("@Designation", CustomerDesignation), SqlHelper.Param("@Mode", CustomerModeOfCommunication),
                SqlHelper.Param("@Mobile", CustomerMobileNo), SqlHelper.Param("@Email", CustomerEmailID), SqlHelper.Param("@Password", string.IsNullOrEmpty(CustomerPassword) ? null : HashPassword(CustomerPassword)),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", UpdatedOn),
                SqlHelper.Param("@CustomerID", CustomerID));
            // Returns 1 even when no row has this CustomerID, because the update's row count is
            // discarded.
            return 1;
        }

        const int PageSize = 10;
        /// <summary>
        /// Shared by the list and the export, with one %text% pattern for all three columns. A null
        /// or empty UpdatedBy gives "%%", which matches every non-null value.
        /// </summary>
        const string Search = " WHERE (CustomerName LIKE @Search OR CustomerEmailID LIKE @Search OR CustomerMobileNo LIKE @Search)";

        /// <summary>
        /// One page of the admin's list (UpdatedBy the search text, CustomerName the user type or "", PageIndex from 1):
        /// Tables[0] the rows, Tables[1] the column Total.
        /// </summary>
        public DataSet SelectAllDataCustomerDataBYAjax()
        {
            // An empty type skips the type test. Using the same where text in both queries keeps
            // Total in line with the filtered rows.
            string where = Search + " AND (@Type = '' OR CustomerType = @Type)";
            // Two statements in one command fill two tables. Example: PageIndex 3 skips (3-1)*10 =
            // 20 rows and returns rows 21 to 30, and PageIndex 0 or below is treated as page 1.
            // sno counts across the whole filtered set before LIMIT, so page 3 starts at sno 21.
            return SqlHelper.ExecuteDataSet(@"SELECT ROW_NUMBER() OVER (ORDER BY CustomerID DESC) AS sno, CustomerID, CustomerType, CustomerRegisterBy, CustomerName,
                CustomerEmailID, CustomerMobileNo, RegistrationDate, ActiveStatus FROM Customer" + where + @" ORDER BY CustomerID DESC LIMIT @Size OFFSET @Skip;
                SELECT COUNT(*) AS Total FROM Customer" + where,
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"), SqlHelper.Param("@Type", CustomerName ?? ""),
                SqlHelper.Param("@Size", PageSize), SqlHelper.Param("@Skip", (Math.Max(PageIndex, 1) - 1) * PageSize));
        }

        /// <summary>Every customer matching the search text (UpdatedBy), for the Excel download.</summary>
        public DataSet SelectAllExportCustomerData()
        {
            // No paging and no type filter here, and sno runs oldest first, unlike the list.
            return SqlHelper.ExecuteDataSet(@"SELECT ROW_NUMBER() OVER (ORDER BY CustomerID) AS sno, CustomerType, CustomerName, CustomerDesignation, CustomerCompany,
                CustomerEmailID, CustomerMobileNo, CustomerCity, CustomerModeOfCommunication, RegistrationDate, ActiveStatus FROM Customer" + Search + " ORDER BY CustomerID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Sets ActiveStatus = WhereActiveStatus for the WhereIDData customers: 1 done.</summary>
        public int UpdateDataStatusByAjaxType()
        {
            // The pairs map the action "1" to ActiveStatus = 1 and "0" to ActiveStatus = 0, so
            // WhereActiveStatus is matched against those two strings.
            return AdminList.UpdateInBulk("Customer", "CustomerID", WhereActiveStatus, WhereIDData, "1", "ActiveStatus = 1", "0", "ActiveStatus = 0");
        }

        /// <summary>Deletes the WhereIDData customers: 1 done, 547 related records exist.</summary>
        public int DeleteDataByAjaxType()
        {
            // Passes the fixed action "Delete" with no action and clause pairs, unlike the status
            // change.
            return AdminList.UpdateInBulk("Customer", "CustomerID", "Delete", WhereIDData);
        }
    }
}
