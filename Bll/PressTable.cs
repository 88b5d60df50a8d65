/*
 * Relays press insert, update, delete and select to one Dal.PressTable, plus aselect, which
 * returns a SqlDataReader rather than a DataTable.
 */
using Model;
using System.Data;
using System.Data.SqlClient;
using Dal;
namespace Bll
{
  public class PressTable
    {
        Dal.PressTable dpre = new Dal.PressTable();
        public bool insert(Model.PressTable mPre)
        {
            return dpre.insert(mPre);
        }
        public bool update(Model.PressTable mPre, int oldID)
        {
            return dpre.update(mPre, oldID);
        }
        public bool delete(int ID)
        {
            return dpre.delete(ID);

        }
        public System.Data.DataTable select(string strWhere)
        {
            return dpre.select(strWhere);
        }
        /// <summary>
        /// Rows come from the reader forward-only, and its connection must stay open until reading
        /// ends.
        /// </summary>
        public SqlDataReader aselect(string strWhere)
        {

            return dpre.aselect(strWhere);
        }
    }
}
