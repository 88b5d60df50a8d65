/*
 * Handles LnventoryTable rows, each holding an ID, BookId, BookName, BookState and BookAcc.
 * insert, update and delete build parameterised statements from a Model.LnventoryTable or an
 * integer ID and return the bool from SqlServerDbHelper.Execute. select returns query's DataTable
 * for an optional raw filter. Rows are matched on ID throughout, and no state is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data.SqlClient;
using System.Data;
using DBUtility;

namespace Dal
{
    public class LnventoryTable
    {
        public bool insert(Model.LnventoryTable mLnv)
        {
            // Unlike CategoryTable, the ID is supplied by the caller; with no column list the
            // values must follow the table's column order.
            string lnvInsert = "insert into LnventoryTable values (@ID,@BookId,@BookName,@BookState,@BookAcc)";
            List<SqlParameter> lnvp = new List<SqlParameter>();
            lnvp.Add(new SqlParameter("@ID", mLnv.ID));
            lnvp.Add(new SqlParameter("@BookId", mLnv.BookId));
            lnvp.Add(new SqlParameter("@BookState", mLnv.BookState));
            lnvp.Add(new SqlParameter("@BookAcc", mLnv.BookAcc));
            lnvp.Add(new SqlParameter("@BookName", mLnv.BookName));
            return SqlServerDbHelper.Execute(lnvInsert, lnvp);
        }
       /// <summary>
        /// update语句
       /// </summary>
       /// <param name="mLnv">实体修改类</param>
       /// <param name="oldID">需要修改的编号</param>
       /// <returns></returns>
        public bool update(Model.LnventoryTable mLnv, int oldID)
        {
            // ID is in the SET list, so an mLnv.ID different from oldID moves the row to a new
            // key: oldID 5 with mLnv.ID 7 leaves the row under ID 7.
            string lnvupdate = "update LnventoryTable set ID=@ID,BookId=@BookId,BookName=@BookName,BookState=@BookState,BookAcc=@BookAcc where ID=@oldID";
            List<SqlParameter> lnvp = new List<SqlParameter>();
            lnvp.Add(new SqlParameter("@ID", mLnv.ID));
            lnvp.Add(new SqlParameter("@BookId", mLnv.BookId));
            lnvp.Add(new SqlParameter("@BookName", mLnv.BookName));
            lnvp.Add(new SqlParameter("@BookState", mLnv.BookState));
            lnvp.Add(new SqlParameter("@BookAcc",mLnv.BookAcc));
            lnvp.Add(new SqlParameter("@oldID", oldID));
            return SqlServerDbHelper.Execute(lnvupdate,lnvp);

        }
       /// <summary>
        /// delete语句
       /// </summary>
       /// <param name="ID">条件使用的编号</param>
       /// <returns></returns>
        public bool delete(int ID)
        {
            // The integer ID is sent as a parameter, so only the row with that exact ID is
            // removed.
            string lnvdelete = "delete from LnventoryTable where ID=@ID";
            List<SqlParameter> lnvp = new List<SqlParameter>();
            lnvp.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(lnvdelete, lnvp);

        }
       /// <summary>
        /// select语句
       /// </summary>
       /// <param name="strWhere">条件</param>
       /// <returns></returns>
        public DataTable select(string strWhere)
        {
            string lnvselect = "select * from LnventoryTable";
            // A non-empty filter goes in verbatim after " where ", e.g. "BookState='x'"; an empty
            // one returns all rows.
            if (strWhere != "")
            {
                lnvselect = lnvselect + " where " + strWhere;
            }
            return SqlServerDbHelper.query(lnvselect);
        }
    }
   
}
