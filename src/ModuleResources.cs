/*
 * Holds small shared types: the Resources pair of logic-block and I/O counts shown in the grid,
 * the SComponentTag struct that blocks store in Tag to record their item type, and OperatorList, a
 * plain list of operator definitions.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;
using LorreNo.DesignLanguage;
namespace LorreNo
{
    #region Function Area

    #region Resources
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Category("Configuration"), Description("These number of resources are consumed by the module")]
    public class Resources
    {
        int _CLBCount;
        int _IOCount;

        [Description("the number of Configuration Logic Blocks used by the module")]
        [Browsable(true)]
        public int CLBCount
        {
            get { return _CLBCount; }
            set { _CLBCount = value; }
        }

        [Browsable(true), Description("the number of Input/Output Locations used by the module")]
        public int IOCount
        {
            get { return _IOCount; }
            set { _IOCount = value; }
        }

        public override string ToString()
        {
            // Example: 12 logic blocks and 4 I/O locations show as CLB#12,IO#4.
            return "CLB#" + _CLBCount.ToString() + ",IO#" + _IOCount.ToString();
        }
    }
    #endregion

    #region  ScomponentTag
    struct SComponentTag
    {
        public ItemType type;
        /// <summary>
        /// Being a struct, the tag is boxed when assigned to a control's Tag, so reading it back
        /// needs an unboxing cast.
        /// </summary>
        public SComponentTag(ItemType pType)
        {
            type = pType;
        }
    }
    #endregion
     
   
    #region Operator Definition List

    public class OperatorList : List<OperatorDefinition>
    {
        #region Function
        /// <summary>
        /// Appends without checking, so the same definition may be added more than once.
        /// </summary>
        public void AddOperator(OperatorDefinition od)
        {
                    Add(od);
        }
        #endregion
    }
    #endregion
    #endregion
}
