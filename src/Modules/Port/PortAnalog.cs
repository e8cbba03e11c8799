/*
 * Defines the analog port block: a small flat button with a thick border, named PA followed by the
 * next value of a counter shared by all analog ports. It is tagged as a PortAnalog item and
 * accepts only an ADCCore as a dragged item. Its cycle, iteration, probability, interface count
 * and reference list values are hidden from the grid and only stored.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using System.Drawing.Drawing2D;
 
using ZedGraph;

namespace LorreNo.Modules.Port
{
    [DefaultProperty("CLBCount")]
    #region PortPhysicalAnalog
    public class PortAnalog : BaseModule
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
        /// Each new port starts at 99 here, while the cycle, expression and iteration values start
        /// at 1.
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
        /// Shared by all analog ports; the instance Number property reads and writes it, so the
        /// next name depends on any value written there.
        /// </summary>
        static int _Number = 1;
        [Browsable(false),ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public PortAnalog():base()
        {
            BackColor = Color.PaleGreen  ;
            this.FlatAppearance.BorderColor = Color.FromArgb(230, 88, 01);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = Color.Lime;
            this.FlatAppearance.MouseOverBackColor = Color.YellowGreen  ;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(60, 50);
            
            // Example: with the counter at 2, the port is titled and named PA2 and the counter
            // moves to 3.
            Text = "PA" + _Number.ToString();
            Name = "PA" + _Number.ToString();
            _Number++;
            
            //tag
            Tag = new SComponentTag(ItemType.PortAnalog); 
 
            // An ADCCore may be right-dragged onto this port to attach it.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.ADCCore);

        }
    }
    #endregion
}
