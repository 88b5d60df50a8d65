/*
 * Seeds one of each kind of row through Bll, records one loan with huigun, and prints every borrow
 * record. It writes to whatever database connStr names and removes nothing, so the rows stay for
 * later runs.
 */
using System;
using System.Data;

// 示例：通过 Bll 建立读者类型、读者、图书类型、出版社和两本书，借出一本，再列出借书记录
class Program
{
    static void Main()
    {
        new Bll.ReadersTable().insert(new Model.ReadersTable { ReaCategory = "学生" });
        new Bll.BorTable().insert(new Model.BorTable { BorId = 1001, BorName = "张三", BorClass = "计科1班", BorTitle = "学生", BorLoss = "否", BorPassword = "123456" });
        new Bll.CategoryTable().insert(new Model.CategoryTable { BookCategory = "计算机" });
        new Bll.PressTable().insert(new Model.PressTable { PreName = "清华大学出版社", PreAddress = "北京", PreTel = "010-62770175" });
        Bll.BookTable books = new Bll.BookTable();
        books.insert(new Model.BookTable { BookId = 1, BookName = "C#程序设计", BookPrice = "45", BookCategory = "计算机", BookPress = "清华大学出版社", BookLendDate = "2026-12-01", BookynLend = "否", BookynMake = "否" });
        books.insert(new Model.BookTable { BookId = 2, BookName = "数据库原理", BookPrice = "38", BookCategory = "计算机", BookPress = "清华大学出版社", BookLendDate = "2026-12-01", BookynLend = "否", BookynMake = "否" });

        Model.BorrowTable record = new Model.BorrowTable { BookId = 1, BookName = "C#程序设计", BorId = 1001, BorName = "张三", BorData = "2026-12-13", YingData = "2027-01-13", AisoData = "未还书", BorFine = 0 };
        // Same shape the tests pass to huigun: only the book id and its new lent flag are set.
        Model.BookTable lent = new Model.BookTable { BookId = 1, BookynLend = "是" };
        // The tests expect 2 here: one inserted record plus one updated book.
        Console.WriteLine("huigun: " + new Bll.BorrowTable().huigun(record, lent) + " rows");

        foreach (DataRow row in new Bll.BorrowTable().select("").Rows)
        {
            Console.WriteLine(string.Join(" | ", row.ItemArray));
        }
    }
}
