/*
 * Runs plain SQL text against SQL Server, opening a new connection for each call and closing it
 * through using blocks, so callers pass the connection string every time. Exists is built on
 * ExecuteScalar, and the statement text is sent as given, without parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TransferData.BLL
{
    /// <summary>
    /// 数据库访问帮助类
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 执行计数查询，结果大于0时返回true
        /// </summary>
        public static bool Exists(string connectionString, string strSql)
        {
            object obj = ExecuteScalar(connectionString, strSql);
            // No row gives null and so false, and a scalar of 3 gives true. A DBNull or
            // non-numeric scalar makes Convert.ToInt32 throw.
            return obj != null && Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 返回第一行第一列，没有记录时返回null
        /// </summary>
        public static object ExecuteScalar(string connectionString, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(strSql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 返回查询结果集
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, string strSql)
        {
            DataSet ds = new DataSet();
            // The adapter opens and closes the connection itself inside Fill. Each result set of
            // the batch becomes one table in ds.
            using (SqlDataAdapter da = new SqlDataAdapter(strSql, connectionString))
            {
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数
        /// </summary>
        public static int ExecuteNonQueryText(string connectionString, string strSql)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(strSql, conn))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
