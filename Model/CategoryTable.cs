/*
 * Plain data record pairing an integer ID with a BookCategory string.
 */
namespace Model
{
    public class CategoryTable
    {
        public int ID;
        public string BookCategory;


    }
}
