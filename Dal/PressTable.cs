/*
 * Stores publishers' names, addresses and phone numbers in PressTable. The write methods send
 * parameterised statements to SqlServerDbHelper.Execute and return its bool, select returns a
 * DataTable for an optional raw filter, and aselect returns only the publisher names through a
 * SqlDataReader.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using System.Data.SqlClient;
using DBUtility;


namespace Dal
{
    public class PressTable
    {
        public bool insert(Model.PressTable mPre)
        {
            // The three values fill the table's non-ID columns in table order; ID is left for the
            // table to supply.
            string preInsert = "insert into PressTable values (@PreName,@PreAddress,@PreTel)";
            List<SqlParameter> preP = new List<SqlParameter>();
            preP.Add(new SqlParameter("@PreName", mPre.PreName));
            preP.Add(new SqlParameter("@PreAddress", mPre.PreAddress));
            preP.Add(new SqlParameter("@PreTel", mPre.PreTel));
            return SqlServerDbHelper.Execute(preInsert, preP);

        }
        public bool update(Model.PressTable mPre, int oldID)
        {
            // ID is not in the SET list, so the publisher keeps its key.
            string preupdate = "update PressTable set PreName=@PreName,PreAddress=@PreAddress,PreTel=@PreTel where ID=@oldID";
            List<SqlParameter> prep = new List<SqlParameter>();
            prep.Add(new SqlParameter("@PreName", mPre.PreName));
            prep.Add(new SqlParameter("@PreAddress", mPre.PreAddress));
            prep.Add(new SqlParameter("@PreTel", mPre.PreTel));
            prep.Add(new SqlParameter("@oldID", oldID));
            return SqlServerDbHelper.Execute(preupdate, prep);

        }
        public bool delete(int ID)
        {
            string predelete = "delete from PressTable where ID=@ID";
            List<SqlParameter> preP = new List<SqlParameter>();
            preP.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(predelete, preP);

        }
        public DataTable select(string strWhere)
        {
            string presele = "select * from PressTable";
            // An empty filter means every publisher; other text is used as the WHERE condition
            // unchanged.
            if (strWhere != "")
            {
                presele = presele + " where " + strWhere;
            }
            return SqlServerDbHelper.query(presele);
 
        }
        /// <summary>
        /// The reader stays open over the PreName column until the caller closes it.
        /// </summary>
        public SqlDataReader aselect(string str)
        {
            string pr = "select PreName from PressTable";
            return SqlServerDbHelper.querys(pr);
        }
    }
}
