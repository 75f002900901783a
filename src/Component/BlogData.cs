using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class BlogData
    {
        public int BlogID { get; set; }
        public int BlogCategoryID { get; set; }
        /// <summary>The title; for the list also the status and category filter ("ActiveStatus=1 and BlogCategoryID IN (3)"), for the bulk update the action.</summary>
        public string BlogTitle { get; set; }
        public string BlogTitleURL { get; set; }
        public string SmallImg { get; set; }
        public string LargeImg { get; set; }
        public string SmallDescription { get; set; }
        public string Descriptions { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text, for the bulk update the IDs ("3,5").</summary>
        public string UpdatedBy { get; set; }

        public SqlDataReader SelectBlogDataByBlogID()
        {
            return SqlHelper.ExecuteReader(@"SELECT BlogCategoryID, BlogTitle, BlogTitleURL, SmallImg, LargeImg, SmallDescription, Descriptions, MetaTitle, MetaKeywords,
                MetaDescriptions, MetaSchema, ActiveStatus FROM Blog WHERE BlogID = @ID", SqlHelper.Param("@ID", BlogID));
        }

        /// <summary>Whether another post of the category has the title.</summary>
        bool TitleTaken()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM Blog WHERE BlogTitle = @Title COLLATE NOCASE AND BlogCategoryID = @CategoryID AND BlogID <> @ID",
                SqlHelper.Param("@Title", BlogTitle), SqlHelper.Param("@CategoryID", BlogCategoryID), SqlHelper.Param("@ID", BlogID))) > 0;
        }

        SqlParameter[] Values()
        {
            return new[] { SqlHelper.Param("@CategoryID", BlogCategoryID), SqlHelper.Param("@Title", BlogTitle), SqlHelper.Param("@URL", BlogTitleURL),
                SqlHelper.Param("@SmallImg", SmallImg), SqlHelper.Param("@LargeImg", LargeImg), SqlHelper.Param("@SmallDescription", SmallDescription),
                SqlHelper.Param("@Descriptions", Descriptions), SqlHelper.Param("@MetaTitle", MetaTitle), SqlHelper.Param("@MetaKeywords", MetaKeywords),
                SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema), SqlHelper.Param("@ActiveStatus", ActiveStatus),
                SqlHelper.Param("@UpdatedBy", UpdatedBy), SqlHelper.Param("@UpdatedOn", DateTime.Now), SqlHelper.Param("@ID", BlogID) };
        }

        /// <summary>1 saved, 0 the category has a post with the title.</summary>
        public int SaveNewBlogData()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO Blog (BlogCategoryID, BlogTitle, BlogTitleURL, SmallImg, LargeImg, SmallDescription, Descriptions, MetaTitle, MetaKeywords,
                MetaDescriptions, MetaSchema, ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@CategoryID, @Title, @URL, @SmallImg, @LargeImg, @SmallDescription, @Descriptions,
                @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Values());
            return 1;
        }

        /// <summary>1 saved, 0 another post of the category has the title.</summary>
        public int UpdateBlogDataByBlogID()
        {
            if (TitleTaken()) return 0;
            SqlHelper.ExecuteNonQuery(@"UPDATE Blog SET BlogCategoryID = @CategoryID, BlogTitle = @Title, BlogTitleURL = @URL, SmallImg = @SmallImg, LargeImg = @LargeImg,
                SmallDescription = @SmallDescription, Descriptions = @Descriptions, MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords, MetaDescriptions = @MetaDescriptions,
                MetaSchema = @MetaSchema, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy, UpdatedOn = @UpdatedOn WHERE BlogID = @ID", Values());
            return 1;
        }

        /// <summary>Binds the list: BlogTitle is the status filter as given ("" for all), BlogCategoryID the category (0 for all), UpdatedBy the search text.</summary>
        public void SelectAllBlogData(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT BlogID, BlogCategoryID, (SELECT BlogCategoryName FROM BlogCategory c WHERE c.BlogCategoryID = b.BlogCategoryID) AS BlogCategoryName,
                BlogTitle, SmallImg, ActiveStatus, UpdatedOn FROM Blog b WHERE BlogTitle LIKE @Search AND (@CategoryID = 0 OR BlogCategoryID = @CategoryID)"
                + AdminList.Filter(BlogTitle) + " ORDER BY BlogID DESC", SqlHelper.Param("@Search", "%" + UpdatedBy + "%"), SqlHelper.Param("@CategoryID", BlogCategoryID));
        }

        public int DeletBlogDataByBlogID()
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM Blog WHERE BlogID = @ID", SqlHelper.Param("@ID", BlogID));
        }

        /// <summary>BlogTitle the action (Active, InActive, Delete), UpdatedBy the IDs: 1 done.</summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("Blog", "BlogID", BlogTitle, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
