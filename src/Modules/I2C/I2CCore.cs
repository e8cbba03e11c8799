/*
 * Defines the I2C core block, a flat button with a fixed 100 by 50 size named I2C1, I2C2 and so on
 * from a static counter. Its fields are protected so derived classes can reach them directly. It
 * adds one configurable I2C setting, the transfer frequency, to the property grid under
 * Configuration.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LorreNo.Modules.I2C
{
    [DefaultProperty("CLBCount")]
    public class I2CCore : BaseModule
    {
        /// <summary>
        /// Starts as an empty RefList; the setter swaps the reference rather than copying it.
        /// </summary>
        protected RefList _RefList = new RefList();        
        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        protected int _CycleExpression = 1;        
        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }
        protected int _Cycle = 1;        
        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }
        protected int _IterationCount = 1;        
        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }
        protected int _Probability = 99;        
        [Browsable(false)]
        public int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        private int _ComponentInterfaceCount = 0;
        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set
            {
                _ComponentInterfaceCount = value;
            }
        }


        //I2C specific features
        private FrequencyUnit _TransferFrequency = new FrequencyUnit();
        /// <summary>
        /// The only browsable setting of this class; a new FrequencyUnit is created for each block,
        /// so blocks share one only if it is assigned to several.
        /// </summary>
        [Browsable(true)]
        [ModuleData]
        [Category("Configuration")]
        [Description("Data Transfer Frequency is the length of the 1 bit during I2C transmission/reception")]
        public FrequencyUnit TransferFrequency
        {

            get { return _TransferFrequency; }
            set { _TransferFrequency = value; }
        }

        static int _Number = 1;        
        [Browsable(false)]
        [ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public I2CCore()
        {
            BackColor = System.Drawing.Color.LightSalmon;

            FlatAppearance.MouseDownBackColor = Color.DarkRed;
            FlatAppearance.MouseOverBackColor = Color.DarkSlateBlue;            

            FlatStyle = FlatStyle.Flat;

            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            Size = new Size(100, 50);

            // Unlike the IF, expression and memory blocks, this block keeps no order number: the
            // counter value only forms the name and is then incremented, so I2C1 leaves the
            // counter at 2.
            this.Text = "I2C" + _Number.ToString();
            this.Name = "I2C" + _Number.ToString();            
            _Number++;

            Tag = new SComponentTag(ItemType.I2CCore);

            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.Location, ItemType.Processor, ItemType.Clock);            
        }
    }
}
