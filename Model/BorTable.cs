/*
 * Plain field holder for one borrower row, password included.
 */
namespace Model
{
    public class BorTable
    {
        public int BorId;
        public string BorName;
        public string BorClass;
        public string BorTitle;
        public string BorLoss;
        public string BorPassword;
    }
}
