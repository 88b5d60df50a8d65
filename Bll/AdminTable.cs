/*
 * Forwards admin insert, update, delete and select calls to one Dal.AdminTable, adding no checks
 * and returning its results unchanged.
 */
using Model;
using System.Data;
using Dal;
namespace Bll
{
  public class AdminTable
    {
        /// <summary>
        /// Each Bll instance creates its own, so it is never shared.
        /// </summary>
        Dal.AdminTable dadm = new Dal.AdminTable();
        public bool insert(Model.AdminTable mAdm)
        {
            return dadm.insert(mAdm);
        }
        public bool update(Model.AdminTable mAdm, int oldID)
        {
            return dadm.update(mAdm, oldID);
        }
        public bool delete(int ID)
        {
            return dadm.delete(ID);

        }
        public System.Data.DataTable select(string strWhere)
        {
            return dadm.select(strWhere);
        }
    }
}
