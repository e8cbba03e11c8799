/*
 * Defines the DMA block placed on the design surface, a flat-styled module. Its constructor sets
 * the colours and size and names the block DMA1, DMA2 and so on from a counter shared by all
 * DMACore instances. It then tags the block as a DMACore item and lists the blocks that may be
 * dragged onto it. The other properties are hidden from the property grid and simply store
 * integers and a RefList for other code to read and write.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.Modules.DMA
{
    [DefaultPropertyAttribute("CLBCount")]
    public class DMACore : BaseModule
    {
        private int _ComponentInterfaceCount = 0;

        #region external
        /// <summary>
        /// Each block gets its own RefList, so two blocks share one only if the setter assigns the
        /// same list to both.
        /// </summary>
        private RefList _RefList = new RefList();
        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        private int _CycleExpression = 1;
        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }

        private int _Cycle = 1;
        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        private int _IterationCount = 1;
        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        private int _Probability = 99;
        [Browsable(false)]
        public int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }
        
        #endregion

        /// <summary>
        /// Static: the value is shared by every DMACore, and writing Number on any instance sets
        /// the suffix for the next one built.
        /// </summary>
        private static int _Number = 1;
        [Browsable(false),ModuleData]
        public int Number
        {
            get
            {
                return _Number;
            }
            set { _Number = value; }
        }

        public DMACore()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.PapayaWhip;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(130, 88, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Olive;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.MediumTurquoise;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(90, 40);

            //NAMING

            this.Text = "DMA" + _Number.ToString();
            this.Name = "DMA" + _Number.ToString();
            // Incremented after naming so each new block takes the next number: DMA1, then DMA2.
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.DMACore);
            // Location, Processor and Clock blocks may be right-dragged onto a DMA block.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.Location, ItemType.Processor, ItemType.Clock);
            #endregion
        }
    }
}
