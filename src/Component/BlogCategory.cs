/*
 * Manages blog categories: reading one by ID, the highest display order, insert and update guarded
 * by a name check, a drop-down, an admin list, delete and reordering. Insert and update share one
 * parameter set built from the properties. The list reuses UpdatedBy as its search text, so a
 * caller sets it for the list it wants.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class BlogCategory
    {
        public int BlogCategoryID { get; set; }
        public string BlogCategoryName { get; set; }
        public string BlogCategoryNameURL { get; set; }
        public string MetaTitle { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaDescriptions { get; set; }
        public string MetaSchema { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin's name; for the list the search text.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader SelectBlogCategoryByID()
        {
            return SqlHelper.ExecuteReader(@"SELECT BlogCategoryName, BlogCategoryNameURL, DisplayOrder, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, ActiveStatus
                FROM BlogCategory WHERE BlogCategoryID = @ID", SqlHelper.Param("@ID", BlogCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            // Gives 0 for an empty table instead of null, so the int conversion works before the
            // first category exists.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COALESCE(MAX(DisplayOrder), 0) FROM BlogCategory"));
        }

        bool NameTaken()
        {
            // Under the NOCASE collation "News" and "news" count as one name, and excluding the
            // category's own ID lets an update keep its name.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM BlogCategory WHERE BlogCategoryName = @Name COLLATE NOCASE AND BlogCategoryID <> @ID",
                SqlHelper.Param("@Name", BlogCategoryName), SqlHelper.Param("@ID", BlogCategoryID))) > 0;
        }

        /// <summary>
        /// An unset UpdatedOn, which is the DateTime.MinValue default, is replaced by the current
        /// time, while a value the caller set is stored as given. A new category with UpdatedOn
        /// untouched is stamped now, and one whose UpdatedOn was set to a chosen time keeps that
        /// time.
        /// </summary>
        SqlParameter[] Values()
        {
            return new[] { SqlHelper.Param("@Name", BlogCategoryName), SqlHelper.Param("@URL", BlogCategoryNameURL), SqlHelper.Param("@MetaTitle", MetaTitle),
                SqlHelper.Param("@MetaKeywords", MetaKeywords), SqlHelper.Param("@MetaDescriptions", MetaDescriptions), SqlHelper.Param("@MetaSchema", MetaSchema),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", UpdatedOn == DateTime.MinValue ? DateTime.Now : UpdatedOn), SqlHelper.Param("@ID", BlogCategoryID) };
        }

        /// <summary>1 saved, -1 the name is taken.</summary>
        public int SaveNewBlogCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO BlogCategory (BlogCategoryName, BlogCategoryNameURL, MetaTitle, MetaKeywords, MetaDescriptions, MetaSchema, DisplayOrder,
                ActiveStatus, UpdatedBy, UpdatedOn) VALUES (@Name, @URL, @MetaTitle, @MetaKeywords, @MetaDescriptions, @MetaSchema, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Values());
            // 1 means the name check passed and the insert did not throw; the affected-row count
            // is not read.
            return 1;
        }

        /// <summary>1 saved, -1 another category has the name.</summary>
        public int UpdateBlogCategoryByID()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE BlogCategory SET BlogCategoryName = @Name, BlogCategoryNameURL = @URL, MetaTitle = @MetaTitle, MetaKeywords = @MetaKeywords,
                MetaDescriptions = @MetaDescriptions, MetaSchema = @MetaSchema, DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy,
                UpdatedOn = @UpdatedOn WHERE BlogCategoryID = @ID", Values());
            return 1;
        }

        public void SelectAllBlogCategoryForDD(DropDownList list, string textField, string valueField)
        {
            // Name breaks ties in display order, so categories sharing an order appear
            // alphabetically.
            SqlHelper.BindDropDownList(list, textField, valueField, "SELECT BlogCategoryID, BlogCategoryName FROM BlogCategory ORDER BY DisplayOrder, BlogCategoryName");
        }

        /// <summary>Binds the list of the categories whose name contains the search text in UpdatedBy.</summary>
        public void SelectAllBlogCategory(GridView grid)
        {
            // C# turns a null UpdatedBy into "" in the concatenation, giving "%%", which matches
            // every non-null name; "tech" gives "%tech%". ID breaks ties in display order.
            SqlHelper.BindGridView(grid, @"SELECT BlogCategoryID, BlogCategoryName, BlogCategoryNameURL, DisplayOrder, ActiveStatus, UpdatedOn FROM BlogCategory
                WHERE BlogCategoryName LIKE @Search ORDER BY DisplayOrder, BlogCategoryID", SqlHelper.Param("@Search", "%" + UpdatedBy + "%"));
        }

        /// <summary>Rows deleted, or 547 while posts are in the category.</summary>
        public int DeletBlogCategoryByID()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM BlogCategory WHERE BlogCategoryID = @ID", SqlHelper.Param("@ID", BlogCategoryID));
        }

        public int UpdateBlogCategoryDisplayOrder()
        {
            // Changes DisplayOrder alone and returns the rows affected, 0 when no category has the
            // ID.
            return SqlHelper.ExecuteNonQuery("UPDATE BlogCategory SET DisplayOrder = @DisplayOrder WHERE BlogCategoryID = @ID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ID", BlogCategoryID));
        }
    }
}
