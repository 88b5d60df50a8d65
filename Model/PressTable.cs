/*
 * Plain field holder for a press's name, address and phone.
 */
namespace Model
{
    public class PressTable
    {
        public string PreName;
        public string PreAddress;
        public string PreTel;
    }
}
