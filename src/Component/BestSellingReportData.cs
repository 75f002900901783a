/*
 * Manages best-selling report records, each belonging to a category and carrying images, document
 * texts, a public and a member price, meta fields and three flags: active, shown on home, and
 * public or members only. Save and update reject a title already used by another report in the
 * same category, then send one parameter set built from the properties. The admin list joins each
 * report to its category name and is narrowed by a filter and search text passed through the title
 * and UpdatedBy properties. The bulk action reuses those same properties, and the front-end list
 * picks the rows a visitor may see.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class BestSellingReportData
    {
        public int BestSellingReportID { get; set; }
        public int BestSellingReportCategoryID { get; set; }
        /// <summary>
        /// The title; on the list page the status and category filter ("ActiveStatus=1 and BestSellingReportCategoryID In (3)",
        /// "" for all), and for UpdateStatusInBulkByAdmin the action (Active, InActive, User, Public, DisplayOnHome, RemoveDisplayOnHome).
        /// </summary>
        public string BestSellingReportTitle { get; set; }
        public string BestSellingReportTitleURL { get; set; }
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string BestSellingReportTableOfContents { get; set; }
        public string BestSellingReportBrochure { get; set; }
        public string BestSellingReportCompanyDemographics { get; set; }
        public int BestSellingReportPrice { get; set; }
        public int BestSellingReportPriceForMember { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int ActiveStatus { get; set; }
        public int DisplayOnHome { get; set; }
        /// <summary>1 for everyone, 0 for signed-in members (as the public pages read it).</summary>
        public int DisplayForUserOrPublic { get; set; }
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectBestSellingReportDataByBestSellingReportID()
        {
            // Returns every column of the row; the caller owns the reader and reads at most one
            // row from it.
            return SqlHelper.ExecuteReader("SELECT * FROM BestSellingReport WHERE BestSellingReportID = @ID", SqlHelper.Param("@ID", BestSellingReportID));
        }

        bool TitleTaken()
        {
            // The title check is per category: "Solar Outlook" may exist in categories 3 and 5,
            // but a second one in category 3 is refused. Excluding the report's own ID lets an
            // update keep its title.
            return SqlHelper.ExecuteScalar(@"SELECT COUNT(*) FROM BestSellingReport WHERE BestSellingReportTitle = @Title COLLATE NOCASE
                AND BestSellingReportCategoryID = @CategoryID AND BestSellingReportID <> @ID", SqlHelper.Param("@Title", BestSellingReportTitle),
                SqlHelper.Param("@CategoryID", BestSellingReportCategoryID), SqlHelper.Param("@ID", BestSellingReportID)).ToString() != "0";
        }

        /// <summary>
        /// UpdatedOn is read from the clock when this runs, so both insert and update stamp the
        /// time of the save.
        /// </summary>
        SqlParameter[] Fields()
        {
            return new[] {
                SqlHelper.Param("@CategoryID", BestSellingReportCategoryID), SqlHelper.Param("@Title", BestSellingReportTitle), SqlHelper.Param("@TitleURL", BestSellingReportTitleURL),
                SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg), SqlHelper.Param("@Contents", BestSellingReportTableOfContents),
                SqlHelper.Param("@Brochure", BestSellingReportBrochure), SqlHelper.Param("@Demographics", BestSellingReportCompanyDemographics),
                SqlHelper.Param("@Price", BestSellingReportPrice), SqlHelper.Param("@PriceForMember", BestSellingReportPriceForMember),
                SqlHelper.Param("@SmallDescription", SmallDescription), SqlHelper.Param("@Descriptions", Descriptions), SqlHelper.Param("@MetaTitle", MetaTitle),
                SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema),
                SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@DisplayOnHome", DisplayOnHome), SqlHelper.Param("@DisplayForUserOrPublic", DisplayForUserOrPublic),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ID", BestSellingReportID) };
        }

        /// <summary>1 saved, 0 when the title is taken in the category.</summary>
        public int SaveNewBestSellingReportData()
        {
            // Here 0 rather than -1 marks a taken title, so a caller checks for 0.
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO BestSellingReport (BestSellingReportCategoryID, BestSellingReportTitle, BestSellingReportTitleURL, SmallImg, LargeImg,
                BestSellingReportTableOfContents, BestSellingReportBrochure, BestSellingReportCompanyDemographics, BestSellingReportPrice, BestSellingReportPriceForMember,
                SmallDescription, Descriptions, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus, DisplayOnHome, DisplayForUserOrPublic, UpdatedBy, UpdatedOn)
                VALUES (@CategoryID, @Title, @TitleURL, @SmallImg, @LargeImg, @Contents, @Brochure, @Demographics, @Price, @PriceForMember, @SmallDescription, @Descriptions,
                @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @ActiveStatus, @DisplayOnHome, @DisplayForUserOrPublic, @UpdatedBy, @UpdatedOn)", Fields());
            // 1 says only that the title check passed and the insert did not throw; the
            // affected-row count is not read.
            return 1;
        }

        /// <summary>1 updated, 0 when another report in the category has the title.</summary>
        public int UpdateBestSellingReportDataByBestSellingReportID()
        {
            // The title check uses the new category ID, so moving a report to another category can
            // clash with a title already in that category.
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"UPDATE BestSellingReport SET BestSellingReportCategoryID = @CategoryID, BestSellingReportTitle = @Title, BestSellingReportTitleURL = @TitleURL,
                SmallImg = @SmallImg, LargeImg = @LargeImg, BestSellingReportTableOfContents = @Contents, BestSellingReportBrochure = @Brochure,
                BestSellingReportCompanyDemographics = @Demographics, BestSellingReportPrice = @Price, BestSellingReportPriceForMember = @PriceForMember,
                SmallDescription = @SmallDescription, Descriptions = @Descriptions, MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions,
                MetaSchema = @MetaSchema, ActiveStatus = @ActiveStatus, DisplayOnHome = @DisplayOnHome, DisplayForUserOrPublic = @DisplayForUserOrPublic,
                UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE BestSellingReportID = @ID", Fields());
            return 1;
        }

        /// <summary>Reports matching the filter in BestSellingReportTitle (as given) whose title contains the search text in UpdatedBy.</summary>
        public void SelectAllBestSellingReportByBestSellingReportCategoryIDorNot(GridView grid)
        {
            // The join sits in a derived table so the appended filter can name columns such as
            // ActiveStatus and BestSellingReportCategoryID without a table prefix, e.g.
            // "ActiveStatus=1 and BestSellingReportCategoryID In (3)". As an inner join it leaves
            // out reports whose category row is missing. A null search becomes "" and matches
            // every non-null title, and rows come newest ID first.
            SqlHelper.BindGridView(grid, @"SELECT * FROM (SELECT r.BestSellingReportID, r.BestSellingReportCategoryID, c.BestSellingReportCategoryName,
                r.BestSellingReportTitle, r.BestSellingReportPrice, r.BestSellingReportPriceForMember, r.ActiveStatus, r.DisplayOnHome, r.DisplayForUserOrPublic
                FROM BestSellingReport r JOIN BestSellingReportCategory c ON c.BestSellingReportCategoryID = r.BestSellingReportCategoryID)
                WHERE BestSellingReportTitle LIKE '%' || @Search || '%'" + AdminList.Filter(BestSellingReportTitle)
                + " ORDER BY BestSellingReportID DESC", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while orders refer to it.</summary>
        public int DeleteBestSellingReportByBestSellingReportID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM BestSellingReport WHERE BestSellingReportID = @ID", SqlHelper.Param("@ID", BestSellingReportID));
        }

        /// <summary>Applies the action in BestSellingReportTitle to the IDs listed in UpdatedBy: 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            // Each action name is followed by the SET clause it applies to every listed ID: "User"
            // sets DisplayForUserOrPublic = 0 and "Public" sets it to 1, while "DisplayOnHome" and
            // "RemoveDisplayOnHome" set DisplayOnHome to 1 and 0.
            return AdminList.UpdateInBulk("BestSellingReport", "BestSellingReportID", BestSellingReportTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0", "User", "DisplayForUserOrPublic = 0", "Public", "DisplayForUserOrPublic = 1",
                "DisplayOnHome", "DisplayOnHome = 1", "RemoveDisplayOnHome", "DisplayOnHome = 0");
        }

        /// <summary>The active reports for /best-selling-report, newest first (Tables[0]); members' reports only for DisplayForUserOrPublic 0, a member.</summary>
        public DataSet SelectAllActiveBestSellingReportForFrontEnd()
        {
            // With @Public at 1 only rows flagged 1 pass; with 0 the OR is true for every active
            // row. For active rows flagged 1, 0 and 1, a visitor with the property at 1 gets the
            // two public ones and a member with 0 gets all three. Both prices come back, and the
            // page chooses which one to show.
            return SqlHelper.ExecuteDataSet(@"SELECT BestSellingReportID, BestSellingReportTitle, BestSellingReportTitleURL, SmallImg, SmallDescription, BestSellingReportPrice,
                BestSellingReportPriceForMember FROM BestSellingReport WHERE ActiveStatus = 1 AND (DisplayForUserOrPublic = 1 OR @Public = 0) ORDER BY BestSellingReportID DESC",
                SqlHelper.Param("@Public", DisplayForUserOrPublic));
        }
    }
}
