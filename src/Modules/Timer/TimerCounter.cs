/*
 * Defines the counter block of a timer, a flat-styled module. Its editable data is the step
 * frequency and the count direction, both shown under Configuration in the property grid. The
 * constructor sets the colours and a 160 by 50 size and names the block from a counter shared by
 * all TimerCounter instances. The display text and the Name use different prefixes, and the block
 * is tagged as a TimerCounter item. Unlike the DMA and port blocks, it declares no item types that
 * may be dragged onto it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.Modules.Timer
{
    [DefaultPropertyAttribute("Clock")]
    public class TimerCounter : BaseModule
    {
        private int _ComponentInterfaceCount = 0;

        #region external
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

        /// <summary>
        /// Each new counter gets its own FrequencyUnit object, so editing one counter's frequency
        /// does not touch another's.
        /// </summary>
        private FrequencyUnit _StepFrequency = new FrequencyUnit();
        [ModuleData,
        Category("Configuration"),
        Description("the counter value is incremented (=1 step) with this frequeny"),
        Browsable(true)]
        public FrequencyUnit StepFrequency
        {
            get { return _StepFrequency; }
            set { _StepFrequency = value; }
        }

        /// <summary>
        /// true counts up and false counts down; new counters count up.
        /// </summary>
        private bool _IsUpCounter = true;
        [Category("Configuration"),
        Browsable(true),
        ModuleData,
        Description("gives the count direction, if it is not an up-counter, it is a down-counter")]
        public bool IsUpCounter
        {
            get { return _IsUpCounter; }
            set { _IsUpCounter = value; }
        }

        #endregion

        /// <summary>
        /// Static and shared by all TimerCounter instances; writing Number changes the suffix for
        /// later counters.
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

        public TimerCounter()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.LemonChiffon;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(140, 60, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkMagenta;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(160, 50);
    
            //NAMING

            this.Text = "Counter 1,2,3..." + _Number.ToString();
            // Text and Name differ: the first counter shows "Counter 1,2,3...1" while its Name is
            // Counter1.
            this.Name = "Counter" + _Number.ToString();
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.TimerCounter);

            #endregion
        }
    }
}
