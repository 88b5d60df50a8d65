/*
 * Static helpers that run SQL against the database named by the connStr connection string. They
 * offer a parameterised non-query, two queries (one fills a DataTable, one returns a live reader)
 * and a batch that runs inside one transaction. Each call opens its own connection. Only the
 * reader leaves its connection open, and the caller closes it by closing the reader.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// SQL Server 访问助手，连接字符串取自配置文件中的 connStr
    /// </summary>
    public static class SqlServerDbHelper
    {
        /// <summary>
        /// Read once, when the class is first used. If the config has no connStr entry, the indexer
        /// gives null, and the type initializer fails on the first call.
        /// </summary>
        private static readonly string connStr = ConfigurationManager.ConnectionStrings["connStr"].ConnectionString;

        /// <summary>
        /// 执行带参数的语句，影响到行时返回 true
        /// </summary>
        public static bool Execute(string sql, List<SqlParameter> paras)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddRange(paras.ToArray());
                conn.Open();
                // A statement that matches no rows returns false, so an update or delete of an
                // unknown key gives false rather than throwing.
                return cmd.ExecuteNonQuery() > 0;
            }
        }
        /// <summary>
        /// 查询，结果放入 DataTable
        /// </summary>
        public static DataTable query(string sql)
        {
            DataTable dt = new DataTable();
            // The adapter opens and closes its own connection around Fill, and SQL errors reach
            // the caller as SqlException.
            new SqlDataAdapter(sql, connStr).Fill(dt);
            return dt;
        }
        /// <summary>
        /// 查询，返回打开的 SqlDataReader；关闭它时连接一起关闭
        /// </summary>
        public static SqlDataReader querys(string sql)
        {
            SqlConnection conn = new SqlConnection(connStr);
            conn.Open();
            return new SqlCommand(sql, conn).ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// 在一个事务中执行全部语句，返回影响的行数；任一语句失败则全部回滚并返回 0
        /// </summary>
        public static int ExecuteNonQuery(List<string> sqls)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    int rows = 0;
                    foreach (string sql in sqls)
                    {
                        // Counts add up across the statements: an insert of one row plus an update
                        // of one row returns 2.
                        rows += new SqlCommand(sql, conn, tran).ExecuteNonQuery();
                    }
                    tran.Commit();
                    return rows;
                }
                catch (SqlException)
                {
                    tran.Rollback();
                    return 0;
                }
            }
        }
    }
}
