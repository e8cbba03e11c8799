/*
 * Holds an item type and a name; the one-argument constructor fills the name with the text
 * "empty".
 */
namespace LorreNo
{
    public struct ToolboxItemTagInfo
    {
        public ItemType type;
        public string name;

        public ToolboxItemTagInfo(ItemType t)
        {
            type = t;
            name = "empty";
        }

        public ToolboxItemTagInfo(ItemType t, string n)
        {
            type = t;
            name = n;
        }
    }
}
