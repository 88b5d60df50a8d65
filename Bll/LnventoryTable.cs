/*
 * Forwards insert, update, delete and select for the Lnventory model to one Dal.LnventoryTable and
 * returns each result unchanged.
 */
using Model;
using Dal;
using System.Data;
namespace Bll
{
  public class LnventoryTable
    {
        Dal.LnventoryTable dlnv = new Dal.LnventoryTable();
        public bool insert(Model.LnventoryTable mLnv)
        {
            return dlnv.insert(mLnv);
        }
        public bool update(Model.LnventoryTable mLnv, int oldID)
        {
            return dlnv.update(mLnv, oldID);
        }
        public bool delete(int ID)
        {
            return dlnv.delete(ID);

        }
        /// <summary>
        /// strWhere reaches the Dal select exactly as given, and nothing here checks it.
        /// </summary>
        public System.Data.DataTable select(string strWhere)
        {
            return dlnv.select(strWhere);
        }
    }
}
