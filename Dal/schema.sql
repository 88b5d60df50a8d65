-- 图书管理系统数据库：Dal 的 SQL 所用的八张表
create table AdminTable (ID int primary key, AdminName nvarchar(50), AdminPwd nvarchar(50), AdminTrouble nvarchar(100), AdminAnserwer nvarchar(100));
create table BookTable (BookId int primary key, BookName nvarchar(100), BookPrice nvarchar(20), BookCategory nvarchar(50), BookPress nvarchar(100), BookLendDate nvarchar(50), BookynLend nvarchar(20), BookynMake nvarchar(20));
create table BorTable (ID int identity(1,1) primary key, BorId int, BorName nvarchar(50), BorClass nvarchar(50), BorTitle nvarchar(50), BorLoss nvarchar(20), BorPassword nvarchar(50));
create table BorrowTable (ID int identity(1,1) primary key, BookId int, BookName nvarchar(100), BorId int, BorName nvarchar(50), BorData nvarchar(50), YingData nvarchar(50), AisoData nvarchar(50), BorFine int);
create table CategoryTable (ID int identity(1,1) primary key, BookCategory nvarchar(50));
create table LnventoryTable (ID int primary key, BookId int, BookName nvarchar(100), BookState nvarchar(50), BookAcc nvarchar(50));
create table PressTable (ID int identity(1,1) primary key, PreName nvarchar(100), PreAddress nvarchar(100), PreTel nvarchar(50));
create table ReadersTable (ID int identity(1,1) primary key, ReaCategory nvarchar(50));
