/*
 * Keeps the list of book categories in CategoryTable. insert, update and delete send parameterised
 * statements to SqlServerDbHelper.Execute and return its bool, keyed by the integer ID. select
 * returns a DataTable for an optional raw filter, and aselect returns the category names alone as
 * a SqlDataReader.
 */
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
           // Only BookCategory is supplied, so ID, which update and delete match on, has to come
           // from the table itself.
           string catInsert = "insert into CategoryTable values (@BookCategory)";
           List<SqlParameter> catp = new List<SqlParameter>();
           catp.Add(new SqlParameter("@BookCategory", mCat.BookCategory));
           return SqlServerDbHelper.Execute(catInsert, catp);
       }
       /// <summary>
       /// 修改图书类型
       /// </summary>
       /// <param name="mCat">图书类型实体</param>
       /// <param name="oldID">类型编号</param>
       /// <returns></returns>
       public bool update(Model.CategoryTable mCat, int oldID)
       {
           // Only the name changes; the row keeps its ID.
           string catupdate = "update CategoryTable set BookCategory=@BookCategory where ID=@oldID";
           List<SqlParameter> catp = new List<SqlParameter>();
           catp.Add(new SqlParameter("@BookCategory", mCat.BookCategory));
           catp.Add(new SqlParameter("@oldID", oldID));
           return SqlServerDbHelper.Execute(catupdate, catp);
       }
       /// <summary>
       /// 删除图书类型
       /// </summary>
       /// <param name="ID">类型编号</param>
       /// <returns></returns>
       public bool delete(int ID)
       {
           string catdelete = "delete from CategoryTable where ID=@ID";
           List<SqlParameter> catp = new List<SqlParameter>();
           catp.Add(new SqlParameter("@ID", ID));
           return SqlServerDbHelper.Execute(catdelete, catp);
       }
       /// <summary>
       /// 动态条件查询
       /// </summary>
       /// <param name="strWhere">条件</param>
       /// <returns></returns>
       public DataTable select(string strWhere)
       {
           string catselect = "select * from CategoryTable";
           // Empty text means no WHERE clause; anything else is used as the condition exactly as
           // given, e.g. "ID=2".
           if (strWhere != "")
           {
               catselect = catselect + " where " + strWhere;
           }
           return SqlServerDbHelper.query(catselect);
       }
       /// <summary>
       /// Every row's BookCategory is returned through an open SqlDataReader, which the caller must
       /// read and then close.
       /// </summary>
       public SqlDataReader aselect(string str)
       {
           string bcsr = "select BookCategory from CategoryTable";
           return SqlServerDbHelper.querys(bcsr);
       }


    }
}
