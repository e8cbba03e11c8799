/*
 * A processor block shown as a tall flat button whose editable setting is InternalFrequency; like
 * the clock block, it carries hidden reference, cycle, iteration, probability and interface-count
 * values. The constructor names it from a per-class counter, tags it as a processor and passes the
 * listed item types to ItemTypeAssign.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorreNo.Modules.Processor
{
    [System.ComponentModel.DefaultPropertyAttribute("CLBCount")]
    public class ProcessorCore : LorreNo.BaseModule
    {
        /// <summary>
        /// This counter belongs to ProcessorCore alone and is separate from ClockCore's, so
        /// processors and clocks are numbered independently.
        /// </summary>
        static int _Number = 1;

        RefList _RefList = new RefList();

        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        int _CycleExpression = 1;

        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }

        int _Cycle = 1;

        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        int _IterationCount = 1;

        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        int _Probability = 99;

        [Browsable(false)]
        public int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        int _ComponentInterfaceCount;

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }

        FrequencyUnit _InternalFrequency = new FrequencyUnit();

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("internal operating clock")]
        public FrequencyUnit InternalFrequency
        {
            get { return _InternalFrequency; }
            set { _InternalFrequency = value; }
        }

        /// <summary>
        /// Exposes the shared static counter; writing it on any instance changes the number used by
        /// the next ProcessorCore constructed.
        /// </summary>
        [ModuleData]
        [Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public ProcessorCore()
        {
            this.BackColor = Color.Turquoise;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(90, 88, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Violet;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Thistle;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(30, 220);
            // The first processor gets the name Processor1 and bumps the counter to 2 before the
            // Tag and item-type setup run.
            this.Text = "Processor" + _Number.ToString();
            this.Name = "Processor" + _Number.ToString();
            _Number++;
            this.Tag = new SComponentTag(ItemType.Processor);

            // nr is cast to ItemTypeOwner and passed first; the item types follow in the order
            // listed, with ADCCore given both at the start and at the end.
            int nr = 1;

            ItemTypeAssign((ItemTypeOwner)nr,
                ItemType.ADCCore, 				// ADC
                ItemType.I2CCore, 				// I2C
                ItemType.TimerCore, 			// Timer
                ItemType.DMACore, 				// DMA
                ItemType.UARTCore, 				// UART
                ItemType.CANCore, 				// CAN
                ItemType.DataBus, 				// DataBus
                ItemType.PortCore, 				// Port
                ItemType.Location,				// Local Storage
                ItemType.Clock,					// Clock
                ItemType.ADCCore				// ADC to buffer with sensors
                );
        }
    }
}
