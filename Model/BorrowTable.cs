/*
 * Plain field holder for one borrow record: book, borrower, dates, return state and fine.
 */
namespace Model
{
    public class BorrowTable
    {
        public int BookId;
        public string BookName;
        public int BorId;
        public string BorName;
        public string BorData;
        public string YingData;
        public string AisoData;
        public int BorFine;
    }
}
