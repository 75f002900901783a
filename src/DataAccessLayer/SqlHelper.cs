using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace DataAccessLayer
{
    /// <summary>
    /// The one place that runs SQL. The Component classes hand it their text with @Name parameters;
    /// values always travel as SqlParameters, null as DBNull.
    /// </summary>
    public static class SqlHelper
    {
        static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["CyleVio"].ConnectionString; }
        }

        public static SqlParameter Param(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        static SqlCommand Command(SqlConnection con, string sql, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            foreach (SqlParameter p in parameters)
            {
                if (p.Value == null) p.Value = DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>An open reader; closing it closes its connection.</summary>
        public static SqlDataReader ExecuteReader(string sql, params SqlParameter[] parameters)
        {
            SqlConnection con = new SqlConnection(ConnectionString);
            try
            {
                con.Open();
                return Command(con, sql, parameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                con.Close();
                throw;
            }
        }

        /// <summary>One table per result set: Tables[0], Tables[1], ...</summary>
        public static DataSet ExecuteDataSet(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(Command(con, sql, parameters)).Fill(ds);
                return ds;
            }
        }

        public static object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                return Command(con, sql, parameters).ExecuteScalar();
            }
        }

        /// <summary>The number of rows the statements changed.</summary>
        public static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(ConnectionString))
            {
                con.Open();
                return Command(con, sql, parameters).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The number of rows changed, or the error number when the database refuses the change for a
        /// related record (547) or a duplicate key (2627).
        /// </summary>
        public static int ExecuteNonQueryOrRefusal(string sql, params SqlParameter[] parameters)
        {
            try
            {
                return ExecuteNonQuery(sql, parameters);
            }
            catch (SqlException ex)
            {
                if (ex.Number == 547 || ex.Number == 2627) return ex.Number;
                throw;
            }
        }

        /// <summary>Binds the first result set to the grid as a DataTable.</summary>
        public static void BindGridView(GridView grid, string sql, params SqlParameter[] parameters)
        {
            grid.DataSource = ExecuteDataSet(sql, parameters).Tables[0];
            grid.DataBind();
        }

        public static void BindDropDownList(DropDownList list, string textField, string valueField, string sql, params SqlParameter[] parameters)
        {
            list.DataSource = ExecuteDataSet(sql, parameters).Tables[0];
            list.DataTextField = textField;
            list.DataValueField = valueField;
            list.DataBind();
        }
    }
}
