/*
 * Stores and fetches testimonials in the Testimonial table for the admin list and for the public
 * pages. TestimonialName and UpdatedBy each carry a different meaning depending on the method
 * called, so set them for that method. Saving and updating share the parameter array from Params
 * and check NameTaken first, returning -1 without writing when another row has the name. The admin
 * list filter and the bulk update go through AdminList. The front-end readers return only active
 * rows, ordered by DisplayOrder and then TestimonialID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class TestimonialData
    {
        public int TestimonialID { get; set; }
        /// <summary>The name; for the list the status filter as given ("" for all), for the bulk update the action.</summary>
        public string TestimonialName { get; set; }
        public string TestimonialNameURL { get; set; }
        public string TestimonialImages { get; set; }
        public string TestimonialPunchline { get; set; }
        public string TestimonialVideo { get; set; }
        public string TestimonialMessage { get; set; }
        /// <summary>
        /// An ascending sort key; rows with the same value are ordered by TestimonialID.
        /// </summary>
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>
        /// Set to 1 to include the testimonial in the home-page query, which also needs
        /// ActiveStatus 1.
        /// </summary>
        public int DisplayOnHome { get; set; }
        /// <summary>
        /// Set to 1 to include it in the conferences query; the bulk update can switch it on or
        /// off.
        /// </summary>
        public int DisplayOnConferences { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectTestimonialByID()
        {
            return SqlHelper.ExecuteReader("SELECT * FROM Testimonial WHERE TestimonialID = @TestimonialID", SqlHelper.Param("@TestimonialID", TestimonialID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM Testimonial"));
        }

        SqlParameter[] Params()
        {
            return new[]
            {
                SqlHelper.Param("@TestimonialID", TestimonialID), SqlHelper.Param("@TestimonialName", TestimonialName),
                SqlHelper.Param("@TestimonialNameURL", TestimonialNameURL), SqlHelper.Param("@TestimonialImages", TestimonialImages),
                SqlHelper.Param("@TestimonialPunchline", TestimonialPunchline), SqlHelper.Param("@TestimonialVideo", TestimonialVideo),
                SqlHelper.Param("@TestimonialMessage", TestimonialMessage), SqlHelper.Param("@DisplayOrder", DisplayOrder),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome),
                SqlHelper.Param("@DisplayOnConferences", DisplayOnConferences), SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now),
            };
        }

        bool NameTaken()
        {
            // No collation is named here, unlike the store-locator title check, so the database's
            // default decides whether case counts. A new testimonial has ID 0, so every existing
            // row is compared.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Testimonial WHERE TestimonialName = @TestimonialName AND TestimonialID <> @TestimonialID",
                SqlHelper.Param("@TestimonialName", TestimonialName), SqlHelper.Param("@TestimonialID", TestimonialID))) > 0;
        }

        /// <summary>1 saved, -1 the name exists.</summary>
        public int SaveNewTestimonial()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Testimonial (TestimonialName, TestimonialNameURL, TestimonialImages, TestimonialPunchline, TestimonialVideo,
                TestimonialMessage, DisplayOrder, ActiveStatus, DisplayOnHome, DisplayOnConferences, UpdatedBy, UpdatedOn) VALUES (@TestimonialName,
                @TestimonialNameURL, @TestimonialImages, @TestimonialPunchline, @TestimonialVideo, @TestimonialMessage, @DisplayOrder, @ActiveStatus,
                @DisplayOnHome, @DisplayOnConferences, @UpdatedBy, @UpdatedOn)", Params());
            return 1;
        }

        /// <summary>1 saved, -1 another testimonial has the name. The page sets no UpdatedBy here: the last one is kept.</summary>
        public int UpdateTestimonialByID()
        {
            if (NameTaken()) return -1;
            // COALESCE keeps the stored UpdatedBy only for NULL. An empty string is not NULL, so
            // it would replace the previous name.
            SqlHelper.ExecuteNonQuery(@"UPDATE Testimonial SET TestimonialName = @TestimonialName, TestimonialNameURL = @TestimonialNameURL,
                TestimonialImages = @TestimonialImages, TestimonialPunchline = @TestimonialPunchline, TestimonialVideo = @TestimonialVideo,
                TestimonialMessage = @TestimonialMessage, DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus, DisplayOnHome = @DisplayOnHome,
                DisplayOnConferences = @DisplayOnConferences, UpdatedBy = COALESCE(@UpdatedBy, UpdatedBy), UpdatedOn = @UpdatedOn
                WHERE TestimonialID = @TestimonialID", Params());
            return 1;
        }

        /// <summary>Binds the list: TestimonialName is the status filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllTestimonial(GridView grid)
        {
            // The filter text is appended straight after "LIKE @Search", so it must be empty or
            // begin with a connector such as " AND".
            string where = AdminList.Filter(TestimonialName);
            // The search is wrapped in %. For example, "ann" becomes "%ann%" and matches "Joanna".
            // A null UpdatedBy gives "%%", which matches every non-null name.
            SqlHelper.BindGridView(grid, @"SELECT TestimonialID, TestimonialName, TestimonialImages, TestimonialPunchline, DisplayOrder, ActiveStatus,
                DisplayOnHome, DisplayOnConferences FROM Testimonial WHERE TestimonialName LIKE @Search" + where + " ORDER BY DisplayOrder, TestimonialID",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 when related records exist.</summary>
        public int DeletTestimonialByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM Testimonial WHERE TestimonialID = @TestimonialID", SqlHelper.Param("@TestimonialID", TestimonialID));
        }

        public int UpdateTestimonialDisplayOrder()
        {
            // Changes only DisplayOrder; UpdatedOn is not stamped, unlike a full update.
            return SqlHelper.ExecuteNonQuery("UPDATE Testimonial SET DisplayOrder = @DisplayOrder WHERE TestimonialID = @TestimonialID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@TestimonialID", TestimonialID));
        }

        /// <summary>
        /// TestimonialName is the action (Active, InActive, DisplayOnHome, RemoveDisplayOnHome, DisplayOnConferences,
        /// RemoveDisplayOnConferences), UpdatedBy the IDs ("3,5"): 1 done, 0 nothing chosen.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // After the ID list the arguments come in pairs: an action name, then the SET
            // expression it applies. For example, "RemoveDisplayOnConferences" goes with
            // "DisplayOnConferences = 0".
            return AdminList.UpdateInBulk("Testimonial", "TestimonialID", TestimonialName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0",
                "DisplayOnConferences", "DisplayOnConferences = 1", "RemoveDisplayOnConferences", "DisplayOnConferences = 0");
        }

        /// <summary>Up to five active testimonials marked for the home page.</summary>
        public DataSet SelectTop5ActiveTestimonialByDisplayOnHome()
        {
            // The TestimonialID tie-break makes the cut at five stable. With orders 1, 2, 2, 3, 4,
            // 5, the two rows at order 2 follow ID order and the row at order 5 is dropped.
            return SqlHelper.ExecuteDataSet("SELECT * FROM Testimonial WHERE ActiveStatus = 1 AND DisplayOnHome = 1 ORDER BY DisplayOrder, TestimonialID LIMIT 5");
        }

        public DataSet SelectAllActiveTestimonial()
        {
            // Ignores the home and conference flags and has no limit, so every active testimonial
            // is returned.
            return SqlHelper.ExecuteDataSet("SELECT * FROM Testimonial WHERE ActiveStatus = 1 ORDER BY DisplayOrder, TestimonialID");
        }

        /// <summary>Up to six active testimonials marked for the conferences page, by display order.</summary>
        public DataSet SelectTop6ActiveTestimonialByDisplayOnConferences()
        {
            // Lists its columns instead of SELECT *, so DisplayOrder, the status flags and
            // UpdatedBy are not returned to the page.
            return SqlHelper.ExecuteDataSet(@"SELECT TestimonialID, TestimonialName, TestimonialNameURL, TestimonialImages, TestimonialPunchline, TestimonialVideo, TestimonialMessage
                FROM Testimonial WHERE ActiveStatus = 1 AND DisplayOnConferences = 1 ORDER BY DisplayOrder, TestimonialID LIMIT 6");
        }
    }
}
