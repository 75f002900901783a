/*
 * Stores and reads the pages of the CMS table through static SqlHelper calls, with each instance
 * holding one page's values in its properties. A caller sets the properties first and then calls a
 * method, which sends them as named parameters. SaveNewCMSData and UpdateCMSDataByCMSID both take
 * their parameters from Params and run TitleTaken before writing. Besides rows, the methods return
 * IDs, counts or codes such as 0 and 547, which callers must tell apart.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class CMSData
    {
        /// <summary>
        /// Read by the select, update, delete and TitleTaken; if left unset it is 0.
        /// </summary>
        public int CMSID { get; set; }
        public string CMSTitle { get; set; }
        public string CMSTitleURL { get; set; }
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string Banner1Heading { get; set; }
        public string Banner1Punchline { get; set; }
        public string Banner2Heading { get; set; }
        public string Banner2Punchline { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>
        /// Sort key for the admin list, which breaks ties by CMSID.
        /// </summary>
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplyaOnHome { get; set; }
        /// <summary>The admin's name; for the list the search text.</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectCMSDataByCMSID()
        {
            // An unknown CMSID gives a reader with no row; because of SELECT *, the reader's
            // columns follow the table's.
            return SqlHelper.ExecuteReader("SELECT * FROM CMS WHERE CMSID = @CMSID", SqlHelper.Param("@CMSID", CMSID));
        }

        public int SelectMaxDisplayOrder()
        {
            // COALESCE turns the NULL that MAX gives on an empty table into 0. With orders 1, 4
            // and 7 the result is 7, so a caller can offer 8 for the next page.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM CMS"));
        }

        SqlParameter[] Params()
        {
            // One array serves both the insert and the update, so it carries @CMSID, which only
            // the update's WHERE names. @UpdatedOn is stamped with DateTime.Now at the moment
            // Params runs.
            return new[]
            {
                SqlHelper.Param("@CMSID", CMSID), SqlHelper.Param("@CMSTitle", CMSTitle), SqlHelper.Param("@CMSTitleURL", CMSTitleURL),
                SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg),
                SqlHelper.Param("@Banner1Heading", Banner1Heading), SqlHelper.Param("@Banner1Punchline", Banner1Punchline),
                SqlHelper.Param("@Banner2Heading", Banner2Heading), SqlHelper.Param("@Banner2Punchline", Banner2Punchline),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions),
                SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords),
                SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@DisplyaOnHome", DisplyaOnHome), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
            };
        }

        bool TitleTaken()
        {
            // Counts other pages with exactly this title. Excluding the page's own CMSID lets an
            // update keep its unchanged title.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM CMS WHERE CMSTitle = @CMSTitle AND CMSID <> @CMSID",
                SqlHelper.Param("@CMSTitle", CMSTitle), SqlHelper.Param("@CMSID", CMSID))) > 0;
        }

        /// <summary>The new page's ID, or 0 when another page has the title.</summary>
        public int SaveNewCMSData()
        {
            if (TitleTaken()) return 0;
            // The trailing SELECT last_insert_rowid() makes the scalar the new row's ID, which
            // Convert turns into the return value.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO CMS (CMSTitle, CMSTitleURL, SmallImg, LargeImg, Banner1Heading, Banner1Punchline,
                Banner2Heading, Banner2Punchline, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, DisplayOrder,
                ActiveStatus, DisplyaOnHome, UpdatedBy, UpdatedOn) VALUES (@CMSTitle, @CMSTitleURL, @SmallImg, @LargeImg, @Banner1Heading, @Banner1Punchline,
                @Banner2Heading, @Banner2Punchline, @SmallDescription, @Descriptions, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder,
                @ActiveStatus, @DisplyaOnHome, @UpdatedBy, @UpdatedOn); SELECT last_insert_rowid();", Params()));
        }

        /// <summary>1 updated, 0 when another page has the title.</summary>
        public int UpdateCMSDataByCMSID()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"UPDATE CMS SET CMSTitle = @CMSTitle, CMSTitleURL = @CMSTitleURL, SmallImg = @SmallImg, LargeImg = @LargeImg,
                Banner1Heading = @Banner1Heading, Banner1Punchline = @Banner1Punchline, Banner2Heading = @Banner2Heading, Banner2Punchline = @Banner2Punchline,
                SmallDescription = @SmallDescription, Descriptions = @Descriptions, MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords,
                MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus,
                DisplyaOnHome = @DisplyaOnHome, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE CMSID = @CMSID", Params());
            // Returns 1 whenever the title check passes, even if no row has this CMSID, because
            // the row count from ExecuteNonQuery is discarded.
            return 1;
        }

        /// <summary>Binds the pages whose title contains the search text in UpdatedBy.</summary>
        public void SelectAllCMSByCMSCMSIDorNot(GridView grid)
        {
            // An UpdatedBy of "about" becomes "%about%" and matches any title containing it. A
            // null or empty UpdatedBy gives "%%", which lists every page with a non-null title.
            SqlHelper.BindGridView(grid, "SELECT CMSID, CMSTitle, CMSTitleURL, DisplayOrder, ActiveStatus, UpdatedOn FROM CMS WHERE CMSTitle LIKE @Search ORDER BY DisplayOrder, CMSID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeleteCMSByCMSID()
        {
            // Compare the result with 547 before treating it as a row count.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM CMS WHERE CMSID = @CMSID", SqlHelper.Param("@CMSID", CMSID));
        }

        public int UpdateCMSDisplayOrder()
        {
            // Changes only DisplayOrder and leaves UpdatedBy and UpdatedOn as they are stored.
            // Returns the number of rows changed, which is 0 for an unknown CMSID.
            return SqlHelper.ExecuteNonQuery("UPDATE CMS SET DisplayOrder = @DisplayOrder WHERE CMSID = @CMSID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@CMSID", CMSID));
        }
    }
}
