using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataAccessLayer;

namespace Component
{
    /// <summary>What the manage pages' lists share: the filter they pass as given, and the bulk actions on the selected IDs ("3,5").</summary>
    internal static class AdminList
    {
        /// <summary>
        /// Runs the SET fragment that follows the keyword in actions (keyword, fragment, ...) on the rows with
        /// the IDs, or deletes them for "Delete": 1 done, 547 related records exist, 0 nothing chosen.
        /// </summary>
        public static int UpdateInBulk(string table, string key, string keyword, string ids, params string[] actions)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            foreach (string id in (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                ps.Add(SqlHelper.Param("@ID" + ps.Count, Convert.ToInt32(id)));
            if (ps.Count == 0) return 0;
            string where = " WHERE " + key + " IN (" + string.Join(",", ps.ConvertAll(p => p.ParameterName)) + ")";
            if (keyword == "Delete")
                return SqlHelper.ExecuteNonQueryOrRefusal("DELETE FROM " + table + where, ps.ToArray()) == 547 ? 547 : 1;
            int i = Array.IndexOf(actions, keyword);
            if (i < 0 || i % 2 == 1) return 0;
            SqlHelper.ExecuteNonQuery("UPDATE " + table + " SET " + actions[i + 1] + where, ps.ToArray());
            return 1;
        }

        /// <summary>The list's filter as given (" AND (ActiveStatus=1)"), or nothing.</summary>
        public static string Filter(string fragment)
        {
            return string.IsNullOrEmpty(fragment) ? "" : " AND (" + fragment + ")";
        }
    }
}
