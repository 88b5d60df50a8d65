/*
 * Passes book inserts, updates, deletes and selects through to one Dal.BookTable, unchanged in
 * both directions.
 */
using Model;
using System.Data;
using Dal;
using System.Data.SqlClient;
namespace Bll
{
  public  class BookTable
    {
        Dal.BookTable dboo = new Dal.BookTable();
        public bool insert(Model.BookTable mBoo)
        {
            return dboo.insert(mBoo);
        }
        public bool update(Model.BookTable mBoo, int oldID)
        {
            return dboo.update(mBoo, oldID);
        }
        /// <summary>
        /// Delete takes a string key, while update finds the row by an int oldID.
        /// </summary>
        public bool delete(string ID)
        {
            return dboo.delete(ID);
        }
        public DataTable select(string strWhere)
        {
            return dboo.select(strWhere);
        }
    }
}
