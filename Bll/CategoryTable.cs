/*
 * Passes category insert, update, delete and select through to one Dal.CategoryTable, and offers
 * aselect, which hands back a reader instead of a filled table.
 */
using Model;
using System.Data;
using System.Data.SqlClient;
using Dal;

namespace Bll
{
   public class CategoryTable
    {
        Dal.CategoryTable dcat = new Dal.CategoryTable();
        public bool insert(Model.CategoryTable mCat)
       {
            return dcat.insert(mCat);
        }
        public bool update(Model.CategoryTable mCat, int oldID)
        {
            return dcat.update(mCat, oldID);
        }
        public bool delete(int ID)
        {
            return dcat.delete(ID);

        }
        public System.Data.DataTable select(string strWhere)
        {
            return dcat.select(strWhere);
        }
        /// <summary>
        /// A SqlDataReader reads rows forward-only while its connection stays open.
        /// </summary>
        public SqlDataReader aselect(string strWhere)
        {

            return dcat.aselect(strWhere);
        }
    }
}
