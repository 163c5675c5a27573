/*
 * A plain data holder for a menu entry, with one integer id and three strings.
 */
namespace DalriNo
{
    public class MenuItemObj
    {
        public int UniqueID { get; set; }
        public string MenuItemName { get; set; }
        public string MenuItemImage { get; set; }
        public string MenuItemClassName { get; set; }
    }
}
