using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DataAccessLayer;

namespace Component
{
    public class JobCategory
    {
        public int JobCategoryID { get; set; }
        /// <summary>
        /// The job position; on the list page the status filter ("ActiveStatus=1", "" for all), and for
        /// UpdateStatusInBulkByAdmin the action (Active, InActive, Delete).
        /// </summary>
        public string JobCategoryName { get; set; }
        public string JobCategoryDescription { get; set; }
        public string JobLocation { get; set; }
        public string JobExperience { get; set; }
        public int JobNoOfOpening { get; set; }
        public int DisplayOrder { get; set; }
        public int ActiveStatus { get; set; }
        /// <summary>The admin on save and update; the search text on the list page; the selected IDs ("3,5") for the bulk actions.</summary>
        public string UpdatedBy { get; set; }
        public DateTime UpdatedOn { get; set; }

        public SqlDataReader GetJobCategoryData()
        {
            return SqlHelper.ExecuteReader(@"SELECT JobCategoryID, JobCategoryName, JobLocation, JobExperience, JobCategoryDescription, JobNoOfOpening, DisplayOrder, ActiveStatus
                FROM JobCategory WHERE JobCategoryID = @JobCategoryID", SqlHelper.Param("@JobCategoryID", JobCategoryID));
        }

        public int SelectMaxDisplayOrder()
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar("SELECT IFNULL(MAX(DisplayOrder), 0) FROM JobCategory"));
        }

        bool NameTaken()
        {
            return SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM JobCategory WHERE JobCategoryName = @JobCategoryName COLLATE NOCASE AND JobCategoryID <> @JobCategoryID",
                SqlHelper.Param("@JobCategoryName", JobCategoryName), SqlHelper.Param("@JobCategoryID", JobCategoryID)).ToString() != "0";
        }

        SqlParameter[] Fields(DateTime updatedOn)
        {
            return new[] {
                SqlHelper.Param("@JobCategoryName", JobCategoryName), SqlHelper.Param("@JobCategoryDescription", JobCategoryDescription),
                SqlHelper.Param("@JobLocation", JobLocation), SqlHelper.Param("@JobExperience", JobExperience), SqlHelper.Param("@JobNoOfOpening", JobNoOfOpening),
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@ActiveStatus", ActiveStatus), SqlHelper.Param("@UpdatedBy", UpdatedBy),
                SqlHelper.Param("@UpdatedOn", updatedOn), SqlHelper.Param("@JobCategoryID", JobCategoryID) };
        }

        /// <summary>1 saved, -1 when the name is taken.</summary>
        public int SaveJobCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"INSERT INTO JobCategory (JobCategoryName, JobCategoryDescription, JobLocation, JobExperience, JobNoOfOpening, DisplayOrder, ActiveStatus, UpdatedBy, UpdatedOn)
                VALUES (@JobCategoryName, @JobCategoryDescription, @JobLocation, @JobExperience, @JobNoOfOpening, @DisplayOrder, @ActiveStatus, @UpdatedBy, @UpdatedOn)", Fields(DateTime.Now));
            return 1;
        }

        /// <summary>1 updated, -1 when another job category has the name.</summary>
        public int UpdateJobCategory()
        {
            if (NameTaken()) return -1;
            SqlHelper.ExecuteNonQuery(@"UPDATE JobCategory SET JobCategoryName = @JobCategoryName, JobCategoryDescription = @JobCategoryDescription, JobLocation = @JobLocation,
                JobExperience = @JobExperience, JobNoOfOpening = @JobNoOfOpening, DisplayOrder = @DisplayOrder, ActiveStatus = @ActiveStatus, UpdatedBy = @UpdatedBy,
                UpdatedOn = @UpdatedOn WHERE JobCategoryID = @JobCategoryID", Fields(UpdatedOn));
            return 1;
        }

        /// <summary>Job categories matching the status filter in JobCategoryName (as given) whose name contains the search text in UpdatedBy.</summary>
        public void SelectAll(GridView grid)
        {
            SqlHelper.BindGridView(grid, @"SELECT JobCategoryID, JobCategoryName, JobLocation, JobExperience, JobNoOfOpening, DisplayOrder, ActiveStatus FROM JobCategory
                WHERE JobCategoryName LIKE '%' || @Search || '%'" + AdminList.Filter(JobCategoryName)
                + " ORDER BY DisplayOrder, JobCategoryName", SqlHelper.Param("@Search", UpdatedBy ?? ""));
        }

        /// <summary>1 deleted, 547 while careers refer to it.</summary>
        public int DeleteRecord()
        {
            return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM JobCategory WHERE JobCategoryID = @JobCategoryID", SqlHelper.Param("@JobCategoryID", JobCategoryID));
        }

        public int UpdateJobCategoryDisplayOrder()
        {
            return SqlHelper.ExecuteNonQuery("UPDATE JobCategory SET DisplayOrder = @DisplayOrder WHERE JobCategoryID = @JobCategoryID",
                SqlHelper.Param("@DisplayOrder", DisplayOrder), SqlHelper.Param("@JobCategoryID", JobCategoryID));
        }

        /// <summary>
        /// Applies the action in JobCategoryName (Active, InActive, Delete) to the IDs listed in UpdatedBy:
        /// 1 done, 547 when a delete is refused for related records.
        /// </summary>
        public int UpdateStatusInBulkByAdmin()
        {
            return AdminList.UpdateInBulk("JobCategory", "JobCategoryID", JobCategoryName, UpdatedBy, "Active", "ActiveStatus = 1", "InActive", "ActiveStatus = 0");
        }
    }
}
