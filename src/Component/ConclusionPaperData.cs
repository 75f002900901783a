/*
 * Stores conclusion papers, each in a category, and serves them both to the admin pages and to the
 * public site. The admin methods save, edit, list, delete and bulk-update papers. The front-end
 * methods resolve a URL title to an ID, read a single paper, and list the papers a visitor or
 * member may see. Audience control runs through DisplayForUserOrPublic and through the
 * ConclusionPaperUserType links that tie members-only papers to user types. Insert and update
 * share TitleTaken and Values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class ConclusionPaperData
    {
        /// <summary>
        /// Set by SaveNewConclusionPaperData to the new row's ID; in the other methods it is the
        /// key to read, change or delete.
        /// </summary>
        public int ConclusionPaperID { get; set; }
        /// <summary>
        /// Sets the scope of TitleTaken's duplicate check and filters the public listing by
        /// category, where 0 means every category.
        /// </summary>
        public int ConclusionPaperCategoryID { get; set; }
        /// <summary>The title; for the admin list the status/category filter as given, for the bulk update the action.</summary>
        public string ConclusionPaperTitle { get; set; }
        public string ConclusionPaperTitleURL { get; set; }
        /// <summary>
        /// Shown in the public listing, while LargeImg is read by the single-paper query.
        /// </summary>
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        /// <summary>
        /// The public methods list or resolve only papers whose value is 1.
        /// </summary>
        public int ActiveStatus { get; set; }
        /// <summary>1 for everyone, 0 members only; for the public pages the audience (0 member, 1 visitor).</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin's name; for the admin list the search text, for the bulk update the IDs ("3,5"); for the public pages the member's type.</summary>
        public string UpdatedBy { get; set; }

        /// <summary>
        /// The papers the audience sees: papers for everyone, and for a member (@Public = 0) also the
        /// members' papers of the member's user type (@UserType).
        /// </summary>
        const string Audience = @" AND (p.DisplayForUserOrPublic = 1 OR (@Public = 0 AND EXISTS (SELECT 1 FROM ConclusionPaperUserType ut
            JOIN UserType t ON t.UserTypeID = ut.UserTypeID WHERE ut.ConclusionPaperID = p.ConclusionPaperID AND t.UserTypeName = @UserType)))";

        public SqlDataReader SelectConclusionPaperDataByConclusionPaperID()
        {
            // This admin read by ID applies no status or audience filter.
            return SqlHelper.ExecuteReader(@"SELECT ConclusionPaperCategoryID, ConclusionPaperTitle, ConclusionPaperTitleURL, SmallImg, LargeImg, SmallDescription,
                Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus, DisplayForUserOrPublic
                FROM ConclusionPaper WHERE ConclusionPaperID = @ID", SqlHelper.Param("@ID", ConclusionPaperID));
        }

        /// <summary>1 saved (ConclusionPaperID is then the new paper's), -1 error, 2 the title exists in the category.</summary>
        public int SaveNewConclusionPaperData()
        {
            // The title check runs outside the try, so a database error inside it propagates
            // instead of becoming -1.
            if (TitleTaken()) return 2;
            try
            {
                // last_insert_rowid() makes the scalar the new row's ID, which is stored back into
                // ConclusionPaperID for the caller.
                ConclusionPaperID = Convert.ToInt32(SqlHelper.ExecuteScalar(@"INSERT INTO ConclusionPaper (ConclusionPaperCategoryID, ConclusionPaperTitle,
                    ConclusionPaperTitleURL, SmallImg, LargeImg, SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus,
                    DisplayForUserOrPublic, UpdatedBy, UpdatedOn)
                    VALUES (@CategoryID, @Title, @TitleURL, @SmallImg, @LargeImg, @SmallDescription, @Descriptions, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema,
                    @ActiveStatus, @DisplayForUserOrPublic, @UpdatedBy, @UpdatedOn); SELECT last_insert_rowid();", Values()));
                return 1;
            }
            catch (SqlException)
            {
                // Only SqlException is turned into -1; any other exception, such as one from
                // Convert, propagates.
                return -1;
            }
        }

        /// <summary>1 saved, -1 error, 2 another paper of the category has the title.</summary>
        public int UpdateConclusionPaperDataByConclusionPaperID()
        {
            // As in the save, a failure in the title check is not caught here.
            if (TitleTaken()) return 2;
            try
            {
                SqlHelper.ExecuteNonQuery(@"UPDATE ConclusionPaper SET ConclusionPaperCategoryID = @CategoryID, ConclusionPaperTitle = @Title,
                    ConclusionPaperTitleURL = @TitleURL, SmallImg = @SmallImg, LargeImg = @LargeImg, SmallDescription = @SmallDescription, Descriptions = @Descriptions,
                    MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, ActiveStatus = @ActiveStatus,
                    DisplayForUserOrPublic = @DisplayForUserOrPublic, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn
                    WHERE ConclusionPaperID = @ID", Values());
                // Returns 1 even when no paper has this ID, because the update count is not read.
                return 1;
            }
            catch (SqlException)
            {
                return -1;
            }
        }

        SqlParameter[] Values()
        {
            // One array serves both statements. @UpdatedOn is DateTime.Now in both, and only the
            // update's WHERE names @ID.
            return new[] {
                SqlHelper.Param("@CategoryID", ConclusionPaperCategoryID), SqlHelper.Param("@Title", ConclusionPaperTitle),
                SqlHelper.Param("@TitleURL", ConclusionPaperTitleURL), SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions), SqlHelper.Param("@MetaTitle", MetaTitle),
                SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema),
                SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ID", ConclusionPaperID) };
        }

        bool TitleTaken()
        {
            // Because of NOCASE and the category scope, "Soil Study" clashes with "soil study" in
            // the same category but may be reused in another. Excluding the paper's own ID lets an
            // update keep its title.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM ConclusionPaper WHERE ConclusionPaperTitle = @Title COLLATE NOCASE
                AND ConclusionPaperCategoryID = @CategoryID AND ConclusionPaperID <> @ID",
                SqlHelper.Param("@Title", ConclusionPaperTitle), SqlHelper.Param("@CategoryID", ConclusionPaperCategoryID),
                SqlHelper.Param("@ID", ConclusionPaperID))) > 0;
        }

        /// <summary>Binds the admin list: ConclusionPaperTitle is the status/category filter as given ("" for all), UpdatedBy the search text.</summary>
        public void SelectAllConclusionPaperByConclusionPaperCategoryIDorNot(GridView grid)
        {
            // The text returned by AdminList.Filter is appended as it is, after the LIKE test.
            string where = AdminList.Filter(ConclusionPaperTitle);
            // The join sits in a derived table so the outer WHERE, including the appended filter,
            // can name columns without p. or c. prefixes. Papers whose category row is missing
            // drop out of the inner join. Rows come highest ID first, and a null UpdatedBy gives
            // "%%", which matches every title.
            SqlHelper.BindGridView(grid, @"SELECT * FROM (SELECT p.ConclusionPaperID, p.ConclusionPaperCategoryID, p.ConclusionPaperTitle,
                c.ConclusionPaperCategoryName, p.ActiveStatus, p.DisplayOnHome, p.DisplayForUserOrPublic, p.UpdatedOn
                FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID)
                WHERE ConclusionPaperTitle LIKE @Search" + where + " ORDER BY ConclusionPaperID DESC",
                SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        public int DeleteConclusionPaperByConclusionPaperID()
        {
            // The result is whatever ExecuteNonQueryOrRefusal returns; the other deletes in these
            // files document 547 for related records.
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM ConclusionPaper WHERE ConclusionPaperID = @ID", SqlHelper.Param("@ID", ConclusionPaperID));
        }


        /// <summary>ConclusionPaperTitle is the action (Active, InActive, User, Public, DisplayOnHome, RemoveDisplayOnHome), UpdatedBy the IDs ("3,5"): 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // Each action name is paired with the assignment after it, six pairs in all. For
            // example, User goes with DisplayForUserOrPublic = 0, and RemoveDisplayOnHome goes
            // with DisplayOnHome = 0.
            return AdminList.UpdateInBulk("ConclusionPaper", "ConclusionPaperID", ConclusionPaperTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1",
                "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>The ID of the active paper with the URL title in ConclusionPaperCategoryID that the audience (DisplayForUserOrPublic) may see, or 0.</summary>
        public object SelectConclusionPaperIDbyCategoryIDAndNameURL(string titleURL)
        {
            // Here @Public is the viewer. A visitor (1) matches only papers with
            // DisplayForUserOrPublic = 1, while a member (0) matches any active paper with this
            // URL title, with no user-type test. MAX picks the highest ID if several match, and
            // COALESCE turns no match into 0.
            return SqlHelper.ExecuteScalar(@"SELECT COALESCE(MAX(ConclusionPaperID), 0) FROM ConclusionPaper WHERE ConclusionPaperCategoryID = @CategoryID
                AND ConclusionPaperTitleURL = @TitleURL AND ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR @Public = 0)",
                SqlHelper.Param("@CategoryID", ConclusionPaperCategoryID), SqlHelper.Param("@TitleURL", titleURL), SqlHelper.Param("@Public", DisplayForUserOrPublic));
        }

        public SqlDataReader SelectConclusionPaperDataForFrontEndByConclusionPaperID()
        {
            // Filters by ID alone, with no status or audience condition, and joins the category to
            // get its name. A paper whose category row is missing returns no row.
            return SqlHelper.ExecuteReader(@"SELECT c.ConclusionPaperCategoryName, p.ConclusionPaperTitle, p.ConclusionPaperTitleURL, p.LargeImg, p.Descriptions,
                p.MetaTitle, p.MetaKeywords, p.MetaDescriptions, p.MetaSchema
                FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID
                WHERE p.ConclusionPaperID = @ID", SqlHelper.Param("@ID", ConclusionPaperID));
        }

        /// <summary>The active papers of ConclusionPaperCategoryID (0 all) that the audience sees, newest first.</summary>
        public DataSet SelectAllActiveConclusionPaperDataForFrontEndListing()
        {
            // Both the paper and its category must be active. Through Audience, a visitor
            // (DisplayForUserOrPublic 1) gets only papers marked 1. A member (0) whose type in
            // UpdatedBy is, say, "Teacher" also gets the members-only papers linked to a user type
            // of that name through ConclusionPaperUserType. A CategoryID of 0 lists every
            // category.
            return SqlHelper.ExecuteDataSet(@"SELECT p.ConclusionPaperID, p.ConclusionPaperTitle, p.ConclusionPaperTitleURL, p.SmallImg, p.SmallDescription,
                c.ConclusionPaperCategoryName, c.ConclusionPaperCategoryNameURL
                FROM ConclusionPaper p JOIN ConclusionPaperCategory c ON c.ConclusionPaperCategoryID = p.ConclusionPaperCategoryID
                WHERE p.ActiveStatus = 1 AND c.ActiveStatus = 1 AND (@CategoryID = 0 OR p.ConclusionPaperCategoryID = @CategoryID)" + Audience + @"
                ORDER BY p.ConclusionPaperID DESC",
                SqlHelper.Param("@CategoryID", ConclusionPaperCategoryID), SqlHelper.Param("@Public", DisplayForUserOrPublic), SqlHelper.Param("@UserType", UpdatedBy));
        }
    }
}
