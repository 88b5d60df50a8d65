/*
 * Runs insert, update, delete and select against BorTable, the table that select's summary calls
 * the borrower table. The three write methods build parameterised statements from a Model.BorTable
 * or a key string and return the bool from SqlServerDbHelper.Execute, while select returns query's
 * DataTable for an optional raw filter. update and delete locate rows through the ID column rather
 * than BorId.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace Dal
{
    public class BorTable
    {
        public bool insert(Model.BorTable mbor)
        {
            // No column list is given, so the values must follow the table's column order: BorId,
            // BorName, BorClass, BorTitle, BorLoss, BorPassword.
            string borInsert = "insert into BorTable values(@BorId,@BorName,@BorClass,@BorTitle,@BorLoss,@BorPassword)";
            List<SqlParameter> borp = new List<SqlParameter>();
            borp.Add(new SqlParameter("@BorId", mbor.BorId));
            borp.Add(new SqlParameter("@BorName", mbor.BorName));
            borp.Add(new SqlParameter("@BorClass", mbor.BorClass));
            borp.Add(new SqlParameter("@BorTitle", mbor.BorTitle));
            borp.Add(new SqlParameter("@BorPassword", mbor.BorPassword));
            borp.Add(new SqlParameter("@BorLoss", mbor.BorLoss));
            return SqlServerDbHelper.Execute(borInsert,borp);
        
        }
        public bool update(Model.BorTable mbor, string oldID)
        {
            // BorId is in the SET list, so one call can change a borrower's BorId while the row
            // itself is found through ID matched against oldID.
            string borupdate = "update BorTable set BorId=@BorId,BorName=@BorName,BorClass=@BorClass,BorTitle=@BorTitle,BorLoss=@BorLoss,BorPassword=@BorPassword  where ID=@oldID ";
            List<SqlParameter> borp = new List<SqlParameter>();
            borp.Add(new SqlParameter("@BorId", mbor.BorId));
            borp.Add(new SqlParameter("@BorName", mbor.BorName));
            borp.Add(new SqlParameter("@BorClass", mbor.BorClass));
            borp.Add(new SqlParameter("@BorTitle", mbor.BorTitle));
            borp.Add(new SqlParameter("@BorPassword", mbor.BorPassword));
            borp.Add(new SqlParameter("@BorLoss",mbor.BorLoss));
            borp.Add(new SqlParameter("@oldID", oldID));
            return SqlServerDbHelper.Execute(borupdate, borp);

        }
        public bool delete(string ID)
        {
            // ID arrives as a string and is sent as such to be compared with the ID column.
            string bordelete = "delete  from  BorTable where ID=@ID";
            List<SqlParameter> borp = new List<SqlParameter>();
            borp.Add(new SqlParameter("@ID", ID));
            return SqlServerDbHelper.Execute(bordelete, borp);

        }
        /// <summary>
        /// 查询借书人表
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public DataTable select(string strWhere)
        {
            string borselect = "select * from BorTable";
            // The filter text is appended unchanged after " where "; an empty string returns the
            // whole table.
            if (strWhere != "")
            {
                borselect = borselect + " where " + strWhere;
            }
            return SqlServerDbHelper.query(borselect);
 
        }



    }
}
