/*
 * Plain field holder for one inventory row of a book.
 */
namespace Model
{
    public class LnventoryTable
    {
        public int ID;
        public int BookId;
        public string BookName;
        public string BookState;
        public string BookAcc;
    }
}
