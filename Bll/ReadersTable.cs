/*
 * Forwards reader insert, update, delete and select to one Dal.ReadersTable, naming Model types in
 * full since only Dal is imported.
 */
using Dal;

namespace Bll
{
   public class ReadersTable
    {
        /// <summary>
        /// A new one is made for each Bll instance.
        /// </summary>
        Dal.ReadersTable drea = new Dal.ReadersTable();
        public bool insert(Model.ReadersTable mRea)
        {
            return drea.insert(mRea);
        }
        public bool update(Model.ReadersTable mRea, int oldID)
        {
            return drea.update(mRea, oldID);
        }
        public bool delete(int ID)
        {
            return drea.delete(ID);

        }
        public System.Data.DataTable select(string strWhere)
        {
            return drea.select(strWhere);
        }
    }
}
