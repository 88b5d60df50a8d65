/*
 * Relays insert, update, delete and select for the Bor model to one private Dal.BorTable and
 * returns its answers as they are.
 */
using Model;
using System.Data;
using Dal;

namespace Bll
{
   public class BorTable
    {
        Dal.BorTable dbor = new Dal.BorTable();
        public bool insert(Model.BorTable mBor)
        {
            return dbor.insert(mBor);
        }
        /// <summary>
        /// The old key here is a string, not an int.
        /// </summary>
        public bool update(Model.BorTable mBor, string oldID)
        {
            return dbor.update(mBor, oldID);
        }
        public bool delete(string ID)
        {
            return dbor.delete(ID);

        }
        public System.Data.DataTable select(string strWhere)
        {
            return dbor.select(strWhere);
        }
    }
}
