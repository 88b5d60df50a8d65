using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data.SqlClient;
using System.Data;
using DBUtility;

namespace Dal
{
   public class CategoryTable
    {
       /// <summary>
       /// 增加图书类型
       /// </summary>
       /// <param name="mCat">图书类型实体</param>
       /// <returns></returns>
       public bool insert(Model.CategoryTable mCat)
       {
           string cdtirInsert = "insert into CategoryTable values (@BookCategory)";
           List<SqlParameter> CDTIR = new List<SqlParameter>();
           CDTIR.Add(new SqlParameter("@BookCategory", mCat.BookCategory));
           return SqlServerDbHelper.Execute(cdtirInsert, CDTIR);
       }
       /// <summary>
       /// 修改图书类型
       /// </summary>
       /// <param name="mCat">图书类型实体</param>
       /// <param name="oldID">类型编号</param>
       /// <returns></returns>
       public bool update(Model.CategoryTable mCat, int oldID)
       {
           string cdtirupdate = "update CategoryTable set BookCategory=@BookCategory where ID=@oldID";
           List<SqlParameter> CDTIR = new List<SqlParameter>();
           CDTIR.Add(new SqlParameter("@BookCategory", mCat.BookCategory));
           CDTIR.Add(new SqlParameter("@oldID", oldID));
           return SqlServerDbHelper.Execute(cdtirupdate, CDTIR);
       }
       /// <summary>
       /// 删除图书类型
       /// </summary>
       /// <param name="ID">类型编号</param>
       /// <returns></returns>
       public bool delete(int ID)
       {
           string cdtirdelete = "delete from CategoryTable where ID=@ID";
           List<SqlParameter> CDTIR = new List<SqlParameter>();
           CDTIR.Add(new SqlParameter("@ID", ID));
           return SqlServerDbHelper.Execute(cdtirdelete, CDTIR);
       }
       /// <summary>
       /// 动态条件查询
       /// </summary>
       /// <param name="strWhere">条件</param>
       /// <returns></returns>
       public DataTable select(string strWhere)
       {
           string cdtirselect = "select * from CategoryTable";
           if (strWhere != "")
           {
               cdtirselect = cdtirselect + " where " + strWhere;
           }
           return SqlServerDbHelper.query(cdtirselect);
       }
       public SqlDataReader aselct(string str)
       {
           string bcsr = "select BookCategory from CategoryTable";
           return SqlServerDbHelper.querys(bcsr);
       }


    }
}
