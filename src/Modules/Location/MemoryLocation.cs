/*
 * Defines the memory block of the design canvas, a flat auto-sizing button with a 4-pixel border,
 * named MEM1, MEM2 and so on from a counter shared by all MemoryLocation instances. Its browsable
 * settings, shown under the Memory category, are the memory size, minimum and maximum packet
 * sizes, page size and access rights. Each of these is a separate object created for each block,
 * and the remaining counters and references stay hidden from the property grid. The constructor
 * records the order number from the counter and declares the one item type the block accepts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorreNo.Modules.Location
{
    //Memory module    
    [DefaultProperty("mSize")]
    public class MemoryLocation : BaseModule
    {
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
        
        /// <summary>
        /// Each SizeUnit gets a distinct name string at construction. mSize is the class's
        /// DefaultProperty, the one the property grid selects first.
        /// </summary>
        private SizeUnit _MemorySize = new SizeUnit("MemorySize");                
        [Category("Memory")]
        [Description("size of memory")]
        [Browsable(true)]
        [ModuleData]
        public SizeUnit mSize
        {
            get { return _MemorySize; }
            set { _MemorySize = value; }
        }

        private SizeUnit _DataSizeMin = new SizeUnit("DataSizeMin");
        [Description("memory can start operating after minimum this value length packet is ready")]
        [Category("Memory")]
        [Browsable(true)]
        [ModuleData]
        public SizeUnit MinimumPacketSize
        {
            get { return _DataSizeMin; }
            set { _DataSizeMin = value; }
        }
                        
        /// <summary>
        /// Stored independently of MinimumPacketSize and PageSize; nothing in this class compares
        /// or links the three values.
        /// </summary>
        private SizeUnit _DataSizeMax = new SizeUnit("DataSizeMax");
        [Browsable(true)]
        [Description("memory cannnot operate on packets whose size is larger than this value")]
        [Category("Memory")]
        [ModuleData]
        public SizeUnit MaximumPacketSize
        {
            get { return _DataSizeMax; }
            set { _DataSizeMax = value; }
        }                        

        private SizeUnit _PageSize = new SizeUnit("PageSize");
        [Category("Memory")]
        [Description("page size, generally equal to DataSizeMax")]
        [Browsable(true)]
        [ModuleData]
        public SizeUnit PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }

        /// <summary>
        /// A new AccessRights is created for each block, so all three flags start true and editing
        /// one block's rights leaves the other blocks unchanged.
        /// </summary>
        private AccessRights _MemoryAccessRights = new AccessRights();
        [Category("Memory")]
        [ModuleData]
        [Description("assign memory access parameters")]
        [Browsable(true)]
        public AccessRights AccessRights
        {
            get { return _MemoryAccessRights; }
            set { _MemoryAccessRights = value; }
        }

        static int _Number = 1;        
        [Browsable(false)]
        [ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        /// <summary>
        /// Holds the counter value this block was named with; for example, MEM2 keeps 2 after the
        /// counter has moved on.
        /// </summary>
        private int _OrderNumber = 1;
        [Browsable(false)]
        [ModuleData]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }

        public MemoryLocation()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            BackColor = System.Drawing.Color.DarkTurquoise;

            FlatAppearance.BorderColor = Color.FromArgb(100, 60, 1);
            // The border is 4 pixels here, where the IF and expression blocks use 0.
            FlatAppearance.BorderSize = 4;
            FlatAppearance.MouseDownBackColor = Color.FloralWhite;
            FlatAppearance.MouseOverBackColor = Color.BlueViolet;            

            FlatStyle = FlatStyle.Flat;

            Size = new Size(70, 40);

            this.Text = "MEM" + _Number.ToString();
            this.Name = "MEM" + _Number.ToString();

            // Takes the counter value before incrementing, so the order number matches the number
            // in the name.
            _OrderNumber = _Number++;

            // The tag marks this block as a location, while the type that may be dragged onto
            // it is DMACore.
            Tag = new SComponentTag(ItemType.Location);

            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.DMACore);
        }
    }    
}
