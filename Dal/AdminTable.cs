/*
 * Sends AdminTable commands to SQL Server through SqlServerDbHelper. insert, update and delete
 * each build a parameterised statement from a Model.AdminTable or an ID and pass it with its
 * parameter list to Execute, returning Execute's bool unchanged. select builds a plain query
 * string, optionally extended by a caller-supplied filter, and returns the DataTable from query.
 * Nothing is kept between calls, so the methods can be used in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using DBUtility;
using Model;

namespace Dal
{
    public class AdminTable
    {
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="mAdm">管理系统实体类</param>
        /// <returns></returns>
        public bool insert(Model.AdminTable mAdm)
        {
            // With no column list, the five values must follow the table's own column order; the
            // parameters below bind by name, so the order they are added in does not matter, but
            // each name must match its placeholder exactly.
            string adminInsert = "insert into AdminTable values (@ID,@AdminName,@AdminPwd,@AdminTrouble,@AdminAnserwer)";
            List<SqlParameter> adminP = new List<SqlParameter>();
            adminP.Add(new SqlParameter("@ID", mAdm.ID));
            adminP.Add(new SqlParameter("@AdminName", mAdm.AdminName));
            adminP.Add(new SqlParameter("@AdminTrouble", mAdm.AdminTrouble));
            adminP.Add(new SqlParameter("@AdminAnserwer", mAdm.AdminAnswer));
            adminP.Add(new SqlParameter("@AdminPwd",mAdm.AdminPwd));
            return SqlServerDbHelper.Execute(adminInsert, adminP);

        }
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="mAdm">实体参数用户名、密码、解决方案、解决答案</param>
        /// <param name="oldID">更改的编号</param>
        /// <returns></returns>
        public bool update(Model.AdminTable mAdm,int oldID)
        {
            // oldID alone picks the row to change, and ID is not in the SET list, so this
            // statement never changes an admin's key.
            string adminUpdate="update AdminTable set AdminName=@AdminName,AdminPwd=@AdminPwd,AdminTrouble=@AdminTrouble,AdminAnserwer=@AdminAnserwer where ID=@oldID";
            List<SqlParameter> adp = new List<SqlParameter>();
             adp.Add(new SqlParameter("@ID", mAdm.ID));
            adp.Add(new SqlParameter("@AdminName", mAdm.AdminName));
            adp.Add(new SqlParameter("@AdminPwd", mAdm.AdminPwd));
            adp.Add(new SqlParameter("@AdminTrouble", mAdm.AdminTrouble));
            adp.Add(new SqlParameter("@AdminAnserwer", mAdm.AdminAnswer));
            adp.Add(new SqlParameter("@oldID", oldID));
            return SqlServerDbHelper.Execute(adminUpdate, adp);

        }
        /// <summary>
        /// 删除语句
        /// </summary>
        /// <param name="ID">删除的编号</param>
        /// <returns></returns>
        public bool delete(int ID)
        {
            string adminDelete = "delete from AdminTable where ID=@ID";
            List<SqlParameter> adp = new List<SqlParameter>();
            adp.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(adminDelete, adp);
        }
        /// <summary>
        /// 查询操作
        /// </summary>
        /// <param name="strWhere">条件信息</param>
        /// <returns></returns>
        public DataTable select(string strWhere)
        {
            string AdminSql = "select * from AdminTable";
            // An empty filter returns every row; any other text is appended verbatim after " where
            // ", e.g. "ID=3" gives select * from AdminTable where ID=3, so the caller supplies
            // valid SQL and its own quoting.
            if (strWhere != "")
            {
                AdminSql = AdminSql + " where " + strWhere;
            }
            return SqlServerDbHelper.query(AdminSql);

        }
    }
}
