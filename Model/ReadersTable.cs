/*
 * Plain data record pairing an integer ID with a ReaCategory string.
 */
namespace Model
{
    public class ReadersTable
    {
        public int ID;
        public string ReaCategory;


    }
}
