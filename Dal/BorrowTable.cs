/*
 * Records the lending and returning of books in BorrowTable. insert, delete and select follow the
 * parameterised pattern of the other data classes. huigun and updateback instead build two literal
 * SQL statements each, one for BorrowTable and one for BookTable, and hand them together as a list
 * to SqlServerDbHelper.ExecuteNonQuery, returning its int. Every value in those literal statements
 * passes through quote, so an embedded apostrophe cannot end its string literal early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace Dal
{
    public class BorrowTable
    {
        /// <summary>
        /// 增加借书表中的记录
        /// </summary>
        /// <param name="mbor">借书表实体</param>
        /// <returns>返回一个bool类型值</returns>
        public bool insert(Model.BorrowTable mbor)
        {
            // ID is not in the column list, so that column is left for the database to fill.
            string btinsert = "insert into BorrowTable (BookId,BookName,BorId,BorName,BorData,YingData,AisoData,BorFine) values(@BookId,@BookName,@BorId,@BorName,@BorData,@YingData,@AisoData,@BorFine)";
            List<SqlParameter> btp = new List<SqlParameter>();
            btp.Add(new SqlParameter("@BookId", mbor.BookId));
            btp.Add(new SqlParameter("@BookName", mbor.BookName));
            btp.Add(new SqlParameter("@BorId", mbor.BorId));
            btp.Add(new SqlParameter("@BorName", mbor.BorName));
            btp.Add(new SqlParameter("@BorData", mbor.BorData));
            btp.Add(new SqlParameter("@YingData", mbor.YingData));
            btp.Add(new SqlParameter("@AisoData", mbor.AisoData));
            btp.Add(new SqlParameter("@BorFine", mbor.BorFine));
         return SqlServerDbHelper.Execute(btinsert, btp);
        }
        /// <summary>
        /// 删除借书表中相应的记录
        /// </summary>
        /// <param name="ID">借书表中编号</param>
        /// <returns></returns>
        public bool delete(string ID)
        {
            string btdelete = "delete  from  BorrowTable where ID=@ID";
            List<SqlParameter> btp = new List<SqlParameter>();
            btp.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(btdelete, btp);

        }
        /// <summary>
        /// 查询借书表的记录
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataTable select(string strWhere)
        {
            string btselect = "select * from BorrowTable";
            if (strWhere != "")
            {
                btselect = btselect + " where " + strWhere;
            }
            return SqlServerDbHelper.query(btselect);
        }
        /// <summary>
        /// 借书时增加借书记录并更改图书借出状态
        /// </summary>
        /// <param name="mbor">借书人</param>
        /// <param name="book">书</param>
        /// <returns></returns>
        public int huigun(Model.BorrowTable mbor, Model.BookTable book)
        {
            List<string> borlist = new List<string>();
            // Each value, dates and fine included, is turned into text by quote and written as a
            // quoted literal for SQL Server to convert back to the column type; Convert.ToString
            // formats dates by the current culture.
            string bor = "insert into BorrowTable (BookId,BookName,BorId,BorName,BorData,YingData,AisoData,BorFine) values('" + quote(mbor.BookId) + "','" + quote(mbor.BookName) + "','" + quote(mbor.BorId) + "','" + quote(mbor.BorName) + "','" + quote(mbor.BorData) + "','" + quote(mbor.YingData) + "','" + quote(mbor.AisoData) + "','" + quote(mbor.BorFine) + "')";
            borlist.Add(bor);
            // The insert above is added first, so it comes before this update in the list; this
            // statement takes both its flag and its row key from book, whereas the insert takes
            // BookId from mbor.
            bor = "update BookTable set BookynLend='" + quote(book.BookynLend) + "' where BookId='" + quote(book.BookId) + "'";
            borlist.Add(bor);
            return SqlServerDbHelper.ExecuteNonQuery(borlist);
        }
        public int updateback(Model.BorrowTable mbor, Model.BookTable book)
        {
            List<string> list = new List<string>();
            // The borrow row is found by the pair BookId and BorId, so if one borrower has several
            // rows for the same book, all of them get the same return date and fine.
            string lis = "update BorrowTable set AisoData='" + quote(mbor.AisoData) + "',BorFine='" + quote(mbor.BorFine) + "' where BookId='" + quote(mbor.BookId) + "' and BorId='" + quote(mbor.BorId) + "'";
            list.Add(lis);
            // Here the BookTable row is keyed by mbor.BookId, while the two flag values come from
            // book.
            lis = "update BookTable set BookynLend='" + quote(book.BookynLend) + "',BookynMake='" + quote(book.BookynMake) + "' where BookId='" + quote(mbor.BookId) + "'";
            list.Add(lis);
            return SqlServerDbHelper.ExecuteNonQuery(list);
        }
        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string quote(object value)
        {
            // Convert.ToString turns null into an empty string, and Replace doubles each
            // apostrophe, e.g. it's becomes it''s, which SQL reads back as it's inside '...'.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
