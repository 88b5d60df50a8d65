/*
 * Forwards borrow insert, delete and select, and two calls that take a borrow and a book model
 * together, to one Dal.BorrowTable.
 */
using Model;
using System.Data;
using System.Data.SqlClient;
using Dal;
namespace Bll
{
   public class BorrowTable
    {
        Dal.BorrowTable dbor = new Dal.BorrowTable();
        public bool insert(Model.BorrowTable mBor)
        {
            return dbor.insert(mBor);
        }
        public bool delete(string ID)
        {
            return dbor.delete(ID);
        }
        public DataTable select(string strWhere)
        {
            return dbor.select(strWhere);
        }
        /// <summary>
        /// Both models go to the Dal method untouched, and its int result is returned as it is.
        /// </summary>
        public int huigun(Model.BorrowTable mbor, Model.BookTable book)
        {

            return dbor.huigun(mbor, book);
        }
        public int updateback(Model.BorrowTable mbor, Model.BookTable book)
        {
            return dbor.updateback(mbor, book);
        }
    }
}
