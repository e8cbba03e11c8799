/*
 * Represents a CAN core as a fuchsia flat button labelled CAN1, CAN2 and so on, from a static
 * counter shared by every CANCore. It stores a RefList and several cycle, iteration and
 * probability numbers, all hidden from the property grid. Its constructor declares which item
 * kinds can be dragged onto it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace LorreNo.Modules.CAN
{
    /// <summary>
    /// Names CLBCount as the default property, which this class does not declare.
    /// </summary>
    [DefaultProperty("CLBCount")]
    public class CANCore : BaseModule {

        /// <summary>
        /// Shared by all CANCore instances. The instance Number property reads and writes this same
        /// value, so setting it through any module renames the next one created.
        /// </summary>
        private static int _Number = 1;

        /// <summary>
        /// Starts as an empty list for each module; the setter replaces the whole list rather than
        /// merging into it.
        /// </summary>
        private RefList _RefList = new RefList();
        private int _ComponentInterfaceCount;

        private int _CycleExpression = 1;
        private int _Cycle = 1;
        private int _IterationCount = 1;
        private int _Probability = 99;

        [Browsable(false)]
        public RefList RefList
        {
            get
            {
                return _RefList;
            }
            set
            {
                _RefList = value;
            }
        }
        [Browsable(false)]
        public int CycleExpression
        {
            get
            {
                return _CycleExpression;
            }
            set
            {
                _CycleExpression = value;
            }
        }

        [Browsable(false)]
        public int Cycle
        {
            get
            {
                return _Cycle;
            }
            set
            {
                _Cycle = value;
            }
        }
        [Browsable(false)]
        public int IterationCount
        {
            get
            {
                return _IterationCount;
            }
            set
            {
                _IterationCount = value;
            }
        }
        [Browsable(false)]
        public int Probability
        {
            get
            {
                return _Probability;
            }
            set
            {
                _Probability = value;
            }
        }
        [Browsable(false)]
        public int InterfaceCount
        {
            get
            {
                return _ComponentInterfaceCount;
            }
            set
            {
                _ComponentInterfaceCount = value;
            }
        }


        [Browsable(false)]
        [LorreNo.ModuleData]
        public int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }

        

        /// <summary>
        /// Unlike ArrayModule and ElseModule, no OrderNumber is kept here; the counter only feeds
        /// Text and Name. The first module is CAN1, and the counter then moves to 2.
        /// </summary>
        public CANCore()
        {
           
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(160, 88, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkBlue;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(70, 50);
            this.Text = "CAN" + _Number.ToString();
            this.Name = "CAN" + _Number.ToString();
            _Number++;
            this.Tag = new SComponentTag(ItemType.CANCore);

            // Lists the kinds that may be dragged onto this core: a CAN transmitter, a DMA core
            // and a clock.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.CANTransmitter, ItemType.DMACore, ItemType.Clock);


        }
    }
}
