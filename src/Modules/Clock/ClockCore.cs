/*
 * A clock block placed on the design surface as a flat styled button. Its one editable setting is
 * the ClockValue frequency, while the reference list and the cycle, iteration, probability and
 * interface-count values stay hidden from the property grid. Each new instance takes a sequential
 * name from a counter shared by all ClockCore objects.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorreNo.Modules.Clock
{
    [System.ComponentModel.DefaultPropertyAttribute("CLBCount")]
    public class ClockCore : LorreNo.BaseModule
    {
        /// <summary>
        /// Static, so one counter serves every ClockCore; it holds the number the next constructed
        /// clock will receive.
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


        FrequencyUnit _ClockValue = new FrequencyUnit();

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("give the clock value")]
        public FrequencyUnit ClockValue
        {
            get { return _ClockValue; }
            set { _ClockValue = value; }
        }

        /// <summary>
        /// Reads and writes the shared static counter, not a per-instance value, so setting it on
        /// any clock changes the name the next new clock gets.
        /// </summary>
        [ModuleData]
        [Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public ClockCore()
        {
            this.BackColor = System.Drawing.Color.SpringGreen;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(130, 88, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SteelBlue;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Tan;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(100, 50);
            // Text and Name use the counter before it is incremented: the first clock becomes
            // Clock1 and leaves the counter at 2, and the next becomes Clock2.
            this.Text = "Clock" + _Number.ToString();
            this.Name = "Clock" + _Number.ToString();
            _Number++;
            this.Tag = new SComponentTag(ItemType.Clock);
        }
    }
}
