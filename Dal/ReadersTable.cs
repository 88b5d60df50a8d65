/*
 * Keeps reader categories in ReadersTable. insert, update and delete pass parameterised statements
 * to SqlServerDbHelper.Execute and return its bool, matching on the integer ID; select returns
 * query's DataTable for an optional raw filter.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace Dal
{
    public class ReadersTable
    {
        public bool insert(Model.ReadersTable mRea)
        {
            // Only ReaCategory is supplied, so the ID that update and delete match on comes from
            // the table itself.
            string reaInsert = "insert into ReadersTable values (@ReaCategory)";
            List<SqlParameter> rtp = new List<SqlParameter>();
            rtp.Add(new SqlParameter("@ReaCategory", mRea.ReaCategory));
            return SqlServerDbHelper.Execute(reaInsert, rtp);
        }
        public bool update(Model.ReadersTable mRea, int oldID)
        {
            string reaupdate = "update ReadersTable set ReaCategory=@ReaCategory where ID=@oldID";
            List<SqlParameter> rtp = new List<SqlParameter>();
            rtp.Add(new SqlParameter("@ReaCategory", mRea.ReaCategory));
            rtp.Add(new SqlParameter("@oldID", oldID));
            return SqlServerDbHelper.Execute(reaupdate, rtp);

        }
        public bool delete(int ID)
        {
            string  readelete = "delete from ReadersTable where ID=@ID";
            List<SqlParameter> rtp = new List<SqlParameter>();
            rtp.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(readelete, rtp);
        }
        public DataTable select(string strWhere)
        {
            string  reaselect = "select * from ReadersTable";
            // The filter is added as written after " where "; an empty string returns every
            // category.
            if (strWhere != "")
            {
                reaselect = reaselect + " where " + strWhere;
            }
            return SqlServerDbHelper.query(reaselect);
        }
    }
}
