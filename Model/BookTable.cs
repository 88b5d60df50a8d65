/*
 * Plain field holder for one book row; price, dates and flags are strings.
 */
namespace Model
{
    public class BookTable
    {
        public int BookId;
        public string BookName;
        public string BookPrice;
        public string BookCategory;
        public string BookPress;
        public string BookLendDate;
        public string BookynLend;
        public string BookynMake;
    }
}
