/*
 * Describes a UART module: UARTModes holds RX and TX switches, and UARTCore is a button labelled
 * UART1, UART2 and so on. The core's baud rate, data bits, parity and stop bits appear under
 * Communication in the property grid. The ModuleData-marked properties carry its settings, while
 * the RefList, cycle and counting fields are hidden from the grid. The label counter is static and
 * shared by all UARTCore instances, and the constructor declares which item kinds may be dragged
 * onto the core.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace LorreNo.Modules.UART
{
    [Description("Expand to see UART modes"), TypeConverter(typeof(UARTModesConverter))]
    public class UARTModes {
        
        private bool _RX; 
        private bool _TX; 

        /// <summary>
        /// DefaultValue(false) matches the field's initial false, so a reset turns the mode off.
        /// </summary>
        [Category("Modes"), Browsable(true), Description("is rx enabled?"), DefaultValue(false)]
        public bool RX
        {
            get
            {
                return _RX;
            }
            set
            {
                _RX = value;
            }
        }
        /// <summary>
        /// Follows the same pattern as RX: off by default, and the grid shows it in bold only when
        /// it is set to true.
        /// </summary>
        [Category("Modes"), Browsable(true), Description("is tx enabled?"), DefaultValue(false)]
        public bool TX
        {
            get
            {
                return _TX;
            }
            set
            {
                _TX = value;
            }
        }
    }
    
    
    /// <summary>
    /// The default property names CLBCount, which this class does not declare.
    /// </summary>
    [DefaultProperty("CLBCount")]
    public class UARTCore : BaseModule {

        static int _Number = 1;

        private RefList _RefList = new RefList();
        private int _ComponentInterfaceCount;

        private int _CycleExpression = 1;
        private int _Cycle = 1;
        private int _IterationCount = 1;
        private int _Probability = 99;
        
        /// <summary>
        /// These initial values equal the DefaultValue attributes on their properties. A new module
        /// therefore shows them unbolded, and Reset in the grid has nothing to change.
        /// </summary>
        private int _baudRate = 9600;
        private int _databits = 8;
        private ParityTypes _parity;
        private int _stopBits = 1;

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
        /// <summary>
        /// The grid treats 9600 as the default value, so any other rate shows in bold. No range
        /// check is made on the value.
        /// </summary>
        [LorreNo.ModuleData]
        [Category("Communication"), Browsable(true), Description("in terms of bit pers second (bps)"), DefaultValue(9600)]
        public int BaudRate
        {
            get
            {
                return _baudRate;
            }
            set
            {
                _baudRate = value;
            }
        }
        [LorreNo.ModuleData]
        [Category("Communication"), Browsable(true), Description("the length of data"), DefaultValue(8)]
        public int DataBits
        {
            get
            {
                return _databits;
            }
            set
            {
                _databits = value;
            }
        }
        /// <summary>
        /// ParityConverter maps between the grid's text and ParityTypes; the default is given as
        /// an enum value.
        /// </summary>
        [LorreNo.ModuleData]
        [Category("Communication"), Browsable(true), Description("parity")]
        [TypeConverterAttribute(typeof(ParityConverter)), DefaultValue(ParityTypes.None)]
        public ParityTypes Parity
        {
            get
            {
                return _parity;
            }
            set
            {
                _parity = value;
            }
        }
        /// <summary>
        /// ReadOnly only stops editing in the property grid; code can still assign through the
        /// setter.
        /// </summary>
        [ReadOnly(true)]
        [LorreNo.ModuleData]
        [Category("Communication"), Browsable(true), Description("the number of stop bits"), DefaultValue(1)]
        public int StopBits
        {
            get
            {
                return _stopBits;
            }
            set
            {
                _stopBits = value;
            }
        }
        
        /// <summary>
        /// Static, unlike CANCore's instance version, so other code can read or reset the counter
        /// without having a UARTCore at hand. The next constructor uses the new value.
        /// </summary>
        [Browsable(false)]
        [LorreNo.ModuleData]
        public static int Number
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
        /// Sets only the border width and size itself, leaving other appearance settings as they
        /// were. The first module gets UART1 and leaves the counter at 2, with no order number
        /// kept.
        /// </summary>
        public UARTCore()
        {
            this.FlatAppearance.BorderSize = 4;
            this.Size = new System.Drawing.Size(140, 40);
            this.Text = "UART" + _Number.ToString();
            this.Name = "UART" + _Number.ToString();
            _Number++;
            this.Tag = new SComponentTag(ItemType.UARTCore);

            // Compared with CANCore, a UART core also accepts receiver, transmitter and location
            // items.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.UARTRx, ItemType.UARTTx, ItemType.DMACore, ItemType.Location, ItemType.Clock);


        }
    }
}
