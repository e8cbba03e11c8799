/*
 * Defines the ADC core block: a flat button with a thick border that names itself ADC followed by
 * the next value of a counter shared by all ADC blocks. It tags itself as an ADCCore item and
 * accepts only a Clock as a dragged item. Its cycle, iteration, probability, interface count and
 * reference list values are hidden from the grid and are plain stored values.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;

namespace LorreNo.Modules.ADC
{
    [DefaultProperty("CLBCount")]
    public class ADCCore : BaseModule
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
        /// Starts at 99 for each new ADC block, while the cycle and iteration values start at 1.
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
        /// Shared by all ADC blocks; the instance Number property reads and writes this same value,
        /// so changing it on any block renumbers the blocks created after.
        /// </summary>
        static int _Number = 1 ;
        [Browsable(false), ModuleData]
        public int Number
        {
            get {return _Number  ;}
            set {_Number = value ;}
        }

        public ADCCore():base()
        {
            BackColor = Color.PapayaWhip  ;
            this.FlatAppearance.BorderColor = Color.FromArgb(130, 88, 01);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = Color.Olive;
            this.FlatAppearance.MouseOverBackColor = Color.MediumTurquoise  ;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(100, 50);
            
            // Text and Name use the counter before it is incremented, so the first block is ADC1
            // and the counter then holds 2.
            Text = "ADC" + _Number.ToString() ;
            Name = "ADC" + _Number.ToString() ;
            _Number++;
            
            //tag
            Tag = new SComponentTag(ItemType.ADCCore); 
 
            // A Clock may be right-dragged onto this block to link it.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.Clock );
        }
    }
}
