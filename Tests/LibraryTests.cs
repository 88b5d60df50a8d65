/*
 * xUnit tests that drive each Bll class against a live database and check both the return values
 * and the rows read back. The tests share one database, so the assembly attribute runs them one at
 * a time. Each test filters on keys or name prefixes of its own, so it does not see rows added by
 * the others. Column and Names turn the results into plain lists for the assertions.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DBUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every library job through Bll -> Dal -> SqlServerDbHelper -> SqlClient -> the SQL Server stand-in.
public class LibraryTests
{
    /// <summary>
    /// Returns one column's values in row order as boxed objects. An int column therefore compares
    /// equal to int literals such as 41, not to strings.
    /// </summary>
    static List<object> Column(DataTable dt, string name)
    {
        return dt.Rows.Cast<DataRow>().Select(r => r[name]).ToList();
    }

    /// <summary>
    /// Reads the first column of each row as a string and disposes the reader, so a reader opened
    /// with CloseConnection also gives its connection back.
    /// </summary>
    static List<string> Names(SqlDataReader reader)
    {
        List<string> names = new List<string>();
        using (reader)
        {
            while (reader.Read()) names.Add(reader.GetString(0));
        }
        return names;
    }

    [Fact]
    public void Administrators()
    {
        Bll.AdminTable admins = new Bll.AdminTable();
        Assert.True(admins.insert(new Model.AdminTable { ID = 11, AdminName = "a", AdminPwd = "p", AdminTrouble = "q", AdminAnswer = "x" }));
        Assert.True(admins.insert(new Model.AdminTable { ID = 12, AdminName = "b", AdminPwd = "p", AdminTrouble = "q", AdminAnswer = "y" }));
        // update takes the key as a separate argument from the model; here ID 11 appears in both.
        Assert.True(admins.update(new Model.AdminTable { ID = 11, AdminName = "a2", AdminPwd = "p2", AdminTrouble = "q2", AdminAnswer = "x2" }, 11));
        Assert.True(admins.delete(12));
        // The where clause is passed as raw SQL text. After 12 is deleted, only row 11 should
        // remain, renamed a2.
        DataTable dt = admins.select("ID in (11, 12)");
        Assert.Equal(new object[] { "a2" }, Column(dt, "AdminName"));
        // The AdminAnswer value is read back from the column named AdminAnserwer.
        Assert.Equal("x2", dt.Rows[0]["AdminAnserwer"]);
    }

    [Fact]
    public void UpdateOrDeleteOfNoRowReturnsFalse()
    {
        // No test inserts key 19, so both calls must report that no row changed.
        Assert.False(new Bll.AdminTable().update(new Model.AdminTable { AdminName = "n" }, 19));
        Assert.False(new Bll.BookTable().delete("19"));
    }

    [Fact]
    public void Books()
    {
        Bll.BookTable books = new Bll.BookTable();
        Assert.True(books.insert(new Model.BookTable { BookId = 21, BookName = "A", BookPrice = "10", BookCategory = "c", BookPress = "p", BookLendDate = "d", BookynLend = "否", BookynMake = "否" }));
        Assert.True(books.insert(new Model.BookTable { BookId = 22, BookName = "B", BookPrice = "20", BookCategory = "c", BookPress = "p", BookLendDate = "d", BookynLend = "否", BookynMake = "否" }));
        // The key 21 comes only from the second argument; the model's BookId is left at 0.
        Assert.True(books.update(new Model.BookTable { BookName = "A2", BookPrice = "11", BookCategory = "c", BookPress = "p", BookLendDate = "d", BookynLend = "是", BookynMake = "否" }, 21));
        Assert.True(books.delete("22"));
        DataTable dt = books.select("BookId in (21, 22)");
        Assert.Equal(new object[] { "A2" }, Column(dt, "BookName"));
        Assert.Equal("是", dt.Rows[0]["BookynLend"]);
    }

    [Fact]
    public void Borrowers()
    {
        Bll.BorTable readers = new Bll.BorTable();
        Assert.True(readers.insert(new Model.BorTable { BorId = 31, BorName = "甲", BorClass = "1", BorTitle = "学生", BorLoss = "否", BorPassword = "x" }));
        Assert.True(readers.insert(new Model.BorTable { BorId = 32, BorName = "乙", BorClass = "1", BorTitle = "教师", BorLoss = "否", BorPassword = "x" }));
        DataTable dt = readers.select("BorId in (31, 32) order by BorId");
        // ID is a separate column from BorId, and update and delete take it as a string.
        string first = dt.Rows[0]["ID"].ToString(), second = dt.Rows[1]["ID"].ToString();
        // This update also moves the first reader from BorId 31 to 33, which is why the check
        // below queries 31, 32 and 33.
        Assert.True(readers.update(new Model.BorTable { BorId = 33, BorName = "丙", BorClass = "2", BorTitle = "学生", BorLoss = "是", BorPassword = "y" }, first));
        Assert.True(readers.delete(second));
        Assert.Equal(new object[] { "丙" }, Column(readers.select("BorId in (31, 32, 33)"), "BorName"));
    }

    [Fact]
    public void BorrowRecords()
    {
        Bll.BorrowTable records = new Bll.BorrowTable();
        Assert.True(records.insert(new Model.BorrowTable { BookId = 41, BookName = "A", BorId = 40, BorName = "甲", BorData = "d", YingData = "y", AisoData = "未还书", BorFine = 0 }));
        Assert.True(records.insert(new Model.BorrowTable { BookId = 42, BookName = "B", BorId = 40, BorName = "甲", BorData = "d", YingData = "y", AisoData = "未还书", BorFine = 1 }));
        DataTable dt = records.select("BorId=40 order by BookId");
        // BookId comes back as int, so the expected values are ints, not strings.
        Assert.Equal(new object[] { 41, 42 }, Column(dt, "BookId"));
        // The delete goes by the record's own ID column, not by BookId. Removing 41's record
        // leaves only 42's.
        Assert.True(records.delete(dt.Rows[0]["ID"].ToString()));
        Assert.Equal(new object[] { 42 }, Column(records.select("BorId=40"), "BookId"));
    }

    [Fact]
    public void BorrowAndReturnABook()
    {
        Bll.BookTable books = new Bll.BookTable();
        Bll.BorrowTable records = new Bll.BorrowTable();
        books.insert(new Model.BookTable { BookId = 51, BookName = "A", BookPrice = "1", BookCategory = "c", BookPress = "p", BookLendDate = "d", BookynLend = "否", BookynMake = "否" });
        Model.BorrowTable record = new Model.BorrowTable { BookId = 51, BookName = "A", BorId = 50, BorName = "甲", BorData = "d", YingData = "y", AisoData = "未还书", BorFine = 0 };

        // The test expects 2 affected rows: the inserted record plus book 51's lent flag set to 是,
        // both checked just below.
        Assert.Equal(2, records.huigun(record, new Model.BookTable { BookId = 51, BookynLend = "是" }));
        Assert.Equal(new object[] { "未还书" }, Column(records.select("BorId=50"), "AisoData"));
        Assert.Equal("是", books.select("BookId=51").Rows[0]["BookynLend"]);

        record.AisoData = "已还书";
        record.BorFine = 3;
        // The book model carries no BookId, yet book 51 is expected to change. The record and the
        // book again give 1 + 1 = 2 rows.
        Assert.Equal(2, records.updateback(record, new Model.BookTable { BookynLend = "否", BookynMake = "是" }));
        DataRow back = records.select("BorId=50").Rows[0];
        Assert.Equal("已还书", back["AisoData"]);
        // BorFine is read back as an int, 3.
        Assert.Equal(3, back["BorFine"]);
        DataRow book = books.select("BookId=51").Rows[0];
        Assert.Equal("否", book["BookynLend"]);
        Assert.Equal("是", book["BookynMake"]);
    }

    [Fact]
    public void FailedStatementRollsBackTheTransaction()
    {
        // The insert succeeds and the update fails on an unknown table. The rollback must undo the
        // insert, so the call returns 0 and no 'rolled back' category row exists.
        List<string> sqls = new List<string> { "insert into ReadersTable values ('rolled back')", "update NoSuchTable set x = 1" };
        Assert.Equal(0, SqlServerDbHelper.ExecuteNonQuery(sqls));
        Assert.Equal(0, new Bll.ReadersTable().select("ReaCategory='rolled back'").Rows.Count);
    }

    [Fact]
    public void BadWhereClauseRaisesSqlException()
    {
        // An unknown column makes the SQL fail, and select is expected to let the SqlException
        // through.
        Assert.Throws<SqlException>(() => new Bll.BookTable().select("NoSuchColumn = 1"));
    }

    [Fact]
    public void Categories()
    {
        Bll.CategoryTable categories = new Bll.CategoryTable();
        Assert.True(categories.insert(new Model.CategoryTable { BookCategory = "类甲" }));
        Assert.True(categories.insert(new Model.CategoryTable { BookCategory = "类乙" }));
        DataTable dt = categories.select("BookCategory like '类%' order by ID");
        // The IDs are identity values, fetched in insert order by the order-by, so the test never
        // assumes their numbers.
        Assert.True(categories.update(new Model.CategoryTable { BookCategory = "类丙" }, (int)dt.Rows[0]["ID"]));
        Assert.True(categories.delete((int)dt.Rows[1]["ID"]));
        // Contains and DoesNotContain are used instead of equality, so the check tolerates
        // category rows this test did not add.
        List<string> names = Names(categories.aselect(""));
        Assert.Contains("类丙", names);
        Assert.DoesNotContain("类乙", names);
    }

    [Fact]
    public void Inventory()
    {
        Bll.LnventoryTable inventory = new Bll.LnventoryTable();
        Assert.True(inventory.insert(new Model.LnventoryTable { ID = 81, BookId = 21, BookName = "A", BookState = "在库", BookAcc = "1" }));
        Assert.True(inventory.insert(new Model.LnventoryTable { ID = 82, BookId = 22, BookName = "B", BookState = "在库", BookAcc = "2" }));
        // The update moves row 81 to ID 83. The range 81 to 83 is queried, and after 82 is deleted
        // only 83 should remain.
        Assert.True(inventory.update(new Model.LnventoryTable { ID = 83, BookId = 21, BookName = "A", BookState = "借出", BookAcc = "1" }, 81));
        Assert.True(inventory.delete(82));
        DataTable dt = inventory.select("ID between 81 and 83");
        Assert.Equal(new object[] { 83 }, Column(dt, "ID"));
        Assert.Equal("借出", dt.Rows[0]["BookState"]);
    }

    [Fact]
    public void Presses()
    {
        Bll.PressTable presses = new Bll.PressTable();
        Assert.True(presses.insert(new Model.PressTable { PreName = "社甲", PreAddress = "a", PreTel = "1" }));
        Assert.True(presses.insert(new Model.PressTable { PreName = "社乙", PreAddress = "b", PreTel = "2" }));
        DataTable dt = presses.select("PreName like '社%' order by ID");
        Assert.True(presses.update(new Model.PressTable { PreName = "社丙", PreAddress = "c", PreTel = "3" }, (int)dt.Rows[0]["ID"]));
        Assert.True(presses.delete((int)dt.Rows[1]["ID"]));
        List<string> names = Names(presses.aselect(""));
        // Exact equality, so this passes only when 社丙 is the only press row in the database.
        Assert.Equal(new[] { "社丙" }, names);
    }

    [Fact]
    public void ReaderTypes()
    {
        Bll.ReadersTable types = new Bll.ReadersTable();
        Assert.True(types.insert(new Model.ReadersTable { ReaCategory = "型甲" }));
        Assert.True(types.insert(new Model.ReadersTable { ReaCategory = "型乙" }));
        DataTable dt = types.select("ReaCategory like '型%' order by ID");
        Assert.True(types.update(new Model.ReadersTable { ReaCategory = "型丙" }, (int)dt.Rows[0]["ID"]));
        Assert.True(types.delete((int)dt.Rows[1]["ID"]));
        Assert.Equal(new object[] { "型丙" }, Column(types.select("ReaCategory like '型%'"), "ReaCategory"));
    }
}
