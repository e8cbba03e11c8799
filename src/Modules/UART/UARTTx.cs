/*
 * Defines the UART transmit block: a small flat button with a thick border and bold 8.25-point
 * text, named TX followed by the next value of a counter shared by all transmit blocks, and tagged
 * as a UARTTx item. Unlike the ADC and port blocks, it assigns no draggable item types in its
 * constructor. Its cycle, iteration, probability, interface count and reference list are hidden,
 * plainly stored values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;
namespace LorreNo.Modules.UART
{
    [DefaultProperty("CLBCount")]
    public class UARTTx : BaseModule
    {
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
            set
            {
                _CycleExpression = value; 
            }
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
        

        /// <summary>
        /// Starts at 99 for each new transmit block, while the cycle and iteration values start at
        /// 1.
        /// </summary>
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

        /// <summary>
        /// Shared by all transmit blocks; the instance Number property reads and writes this same
        /// value, so changing it renumbers later blocks.
        /// </summary>
        static int _Number = 1;
        [Browsable(false), ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public UARTTx():base( )
        {
            BackColor = Color.LightCoral;
            this.FlatAppearance.BorderColor = Color.FromArgb(225, 68, 00);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = Color.PowderBlue;
            this.FlatAppearance.MouseOverBackColor = Color.Plum;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(60, 40);
            this.FontStyle = FontStyle.Bold ;
            this.FontSize = 8.25f;

            // Uses the counter before incrementing it, so the first block is titled and named TX1
            // and the next TX2.
            Text = "TX" + _Number.ToString();
            Name = "TX" + _Number.ToString();
            _Number++;
            
            //tag
            Tag = new SComponentTag(ItemType.UARTTx); 
        }
    }
}
