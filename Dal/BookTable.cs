/*
 * Reads and writes BookTable rows through SqlServerDbHelper. insert, update and delete send
 * parameterised statements built from a Model.BookTable or a book key to Execute and return its
 * bool. select sends a query string with an optional raw filter to query and returns a DataTable.
 * Rows are matched on BookId: update receives that key as the int oldID and delete as a string.
 * Each call stands alone and shares no state.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace Dal
{
    public class BookTable
    {
        /// <summary>
        /// 保存BookTable数据
        /// </summary>
        /// <param name="mbt">实体参数</param>
        /// <returns></returns>
        public bool insert(Model.BookTable mbt)
        {
           // The explicit column list makes the statement independent of the table's column order
           // and leaves any column not named here for the database to fill.
           string btSql="insert into BookTable (BookId,BookName,BookPrice,BookCategory,BookPress,BookLendDate,BookynLend,BookynMake) values(@BookId,@BookName,@BookPrice,@BookCategory,@BookPress,@BookLendDate,@BookynLend,@BookynMake)";
            //设置参数
           List<SqlParameter> btpara = new List<SqlParameter>();
            // SqlClient binds these by name, so their order here need not match the order of the
            // placeholders in btSql.
            btpara.Add(new SqlParameter("@BookId",mbt.BookId));
            btpara.Add(new SqlParameter("@BookName", mbt.BookName));
            btpara.Add(new SqlParameter("@BookPress", mbt.BookPress));
            btpara.Add(new SqlParameter("@BookCategory",mbt.BookCategory));
            btpara.Add(new SqlParameter("@BookPrice",mbt.BookPrice));
            btpara.Add(new SqlParameter("@BookLendDate", mbt.BookLendDate));
            btpara.Add(new SqlParameter("@BookynLend", mbt.BookynLend));
            btpara.Add(new SqlParameter("@BookynMake", mbt.BookynMake));

            return SqlServerDbHelper.Execute(btSql, btpara);


    }
        /// <summary>
        /// 更改BookTable数据
        /// </summary>
        /// <param name="mbt">更改的实体参数</param>
        /// <param name="oldID">更改的编号</param>
        /// <returns></returns>
    public bool update(Model.BookTable mbt,int oldID)
    {
        // BookId is absent from the SET list, so an update cannot change a book's key; oldID
        // chooses the row, and if no row has that BookId nothing is changed.
        string btupdate = "update BookTable set BookName=@BookName,BookPrice=@BookPrice,BookCategory=@BookCategory,BookPress=@BookPress,BookLendDate=@BookLendDate,BookynLend=@BookynLend,BookynMake=@BookynMake  where BookId=@oldID ";
        List<SqlParameter> btp = new List<SqlParameter>();
        btp.Add(new SqlParameter("@BookName", mbt.BookName));
        btp.Add(new SqlParameter("@BookPress", mbt.BookPress));
        btp.Add(new SqlParameter("@BookCategory", mbt.BookCategory));
        btp.Add(new SqlParameter("@BookPrice", mbt.BookPrice));
        btp.Add(new SqlParameter("@BookLendDate", mbt.BookLendDate));
        btp.Add(new SqlParameter("@BookynLend", mbt.BookynLend));
        btp.Add(new SqlParameter("@BookynMake", mbt.BookynMake));
        btp.Add(new SqlParameter("@oldID",oldID));
        return SqlServerDbHelper.Execute(btupdate,btp);

    }
        /// <summary>
        /// 刪除BookTable中数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
     public bool delete(string ID)
     {
         // The key is sent as a string parameter and compared with BookId.
         string btdelete = "delete  from  BookTable where BookId=@ID";
         List<SqlParameter> btpara = new List<SqlParameter>();
         btpara.Add(new SqlParameter("@ID", ID));
         return SqlServerDbHelper.Execute(btdelete, btpara);

     }
     /// <summary>
     /// 查询BookTable数据
     /// </summary>
     /// <param name="strWhere"></param>
     /// <returns></returns>
     public DataTable select(string strWhere)
     {
         string bookTableSql = "select * from BookTable";
         // Only an empty string skips the WHERE clause; otherwise the filter is pasted in as
         // written, e.g. "BookId='B001'" gives select * from BookTable where BookId='B001'.
         if (strWhere != "")
         {
             bookTableSql = bookTableSql + " where " + strWhere;
         }
         return SqlServerDbHelper.query(bookTableSql);

     }
    }


    
}
