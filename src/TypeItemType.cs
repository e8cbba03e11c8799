/*
 * Pairs an ItemTypeOwner with an ItemType, shown as an expandable object in the property grid. The
 * parameterless constructor sets both to None.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace LorreNo
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class TypeItemType
    {
        private ItemTypeOwner owner;
        private ItemType item;

        public TypeItemType()
        {
            owner = ItemTypeOwner.None;
            item = ItemType.None ;
        }
        public TypeItemType(ItemTypeOwner typeOwner, ItemType it)
        {
            owner = typeOwner;
            item = it;
        }
        public ItemTypeOwner Type
        {
            get
            {
                return owner;
            }
            set
            {
                owner = value;
            }
        }
        public ItemType Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
            }
        }

        /// <summary>
        /// Joins the two enum names, so Toolbox with Array gives "Toolbox: Array". A value with no
        /// name produces an empty part, because Enum.GetName returns null.
        /// </summary>
        public override string ToString()
        {
            return System.Enum.GetName(typeof(ItemTypeOwner), owner) + ": " + System.Enum.GetName(typeof(ItemType), item);

        }
    }
}
