/*
 * Plain data record for an administrator: an integer ID plus four string fields, none validated.
 */
namespace Model
{
    public class AdminTable
    {
        public int ID;
        public string AdminName;
        public string AdminPwd;
        public string AdminTrouble;
        public string AdminAnswer;


    }
}
