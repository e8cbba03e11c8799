/*
 * Defines the data bus block: a fixed 200 by 75 control drawn as a double-headed arrow, numbered
 * from a counter shared by all buses, tagged as a DataBus item and able to take peripherals,
 * locations and a clock as dragged items. Beyond the hidden bookkeeping values, it exposes a bus
 * width and a clock in the grid. Each paint draws the arrow outline and hands the same path to
 * RegionUpdate.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;

namespace LorreNo.Modules.DataBus
{
    /// <summary>
    /// The grid selects BusWidth first.
    /// </summary>
    [DefaultProperty("BusWidth")]
    public class DataBusCore : BaseModule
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
                _CycleExpression = value;  ;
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
        /// The 8 matches the DefaultValue attribute, so a new bus shows its width as unchanged in
        /// the grid.
        /// </summary>
        int _BusWidth = 8;
        [Browsable(true), Category("Configuration"), DefaultValue(8), Description("the number of data lines (bits) in terms"), ModuleData]
        public int BusWidth
        {
            get { return _BusWidth; }
            set { _BusWidth = value; }  
        }

        FrequencyUnit _Clock = new FrequencyUnit(); 
        [Category("Configuration"), Browsable(true), ModuleData, Description("databus clock")]
        public FrequencyUnit Clock
        {
            get { return _Clock; }
            set { _Clock = value; }
        }


        /// <summary>
        /// Shared by all buses; the instance Number property reads and writes this same counter.
        /// </summary>
        static int _Number = 1;
        [Browsable(false), ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        public DataBusCore()
            : base()
        {
            // With autosizing off, the 200 by 75 size set below is kept, and the arrow's geometry
            // is computed from it.
            AutoSize = false;
            BackColor = Color.MediumSeaGreen  ;
            this.FlatAppearance.BorderColor = Color.FromArgb(160, 30, 01);
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = Color.BlanchedAlmond  ;
            this.FlatAppearance.MouseOverBackColor = Color.DarkMagenta  ;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(200, 75);
            
            // Text carries a space (Data Bus1) while the control Name has none (DataBus1); both
            // take the same counter value.
            Text = "Data Bus" + _Number.ToString();
            Name = "DataBus" + _Number.ToString();
            _Number++;
            
            //tag
            Tag = new SComponentTag(ItemType.DataBus); 
 
            // Lists the types that may be right-dragged onto the bus to hang off it.
            ItemTypeAssign(ItemTypeOwner.Draggable , ItemType.Location , ItemType.UARTCore  ,ItemType.TimerCore ,ItemType.PortCore  ,ItemType.DMACore,ItemType.Clock, ItemType.I2CCore  );
  
            // The shape is redrawn on every paint, and the region rebuilt when its size changes.
            this.Paint += new PaintEventHandler(DataBus_Paint);
        }

        private void DataBus_Paint(object sender, PaintEventArgs e)
        {
            GraphicsPath gp = new GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
            Rectangle r   =this.ClientRectangle ;
            // The arrow is drawn 10 pixels inside the client area on each side; a 200 by 75 client
            // area leaves r = (10, 10, 180, 55).
            r.Inflate(-10, -10);

            // Traced for r = (10, 10, 180, 55): left tip (10,37), up to (20,10), in to (20,23),
            // along the shaft to (180,23), up to (180,10), right tip (190,37), down to (180,65),
            // in to (180,51), back along the shaft to (20,51), down to (20,65). Integer division
            // rounds the half, quarter and three-quarter heights down to 27, 13 and 41.
            Point[] pts = { 
			                    new Point   (r.X                   , r.Y + r.Height /2) ,
			                    new Point   (r.X + 10, r.Y) ,
			                    new Point   (r.X+ 10,r.Y + r.Height /4) ,
                                new Point   (r.X+ r.Width - 10, r.Y + r.Height /4) ,
                                new Point   (r.X + r.Width - 10, r.Y ) , 
			                    new Point   (r.X + r.Width , r.Y + r.Height/2 ),
                                new Point   (r.X + r.Width - 10, r.Y + r.Height  ),
                                new Point   (r.X + r.Width -  10, r.Y + 3 * r.Height /4 ) , 
			                    new Point   (r.X + 10          , r.Y + 3 * r.Height /4 ) ,
                                new Point   (r.X +10       ,  r.Y + r.Height  )
                                          } ;
            // The pen takes the border color and is disposed right after drawing, since a new one
            // is made on each paint.
            System.Drawing.Pen pen = new System. Drawing.Pen(this.FlatAppearance .BorderColor,2.0f);
            e.Graphics.DrawPolygon(pen, pts); 
            pen.Dispose();
            r.Inflate(1, 1);

          
            
                gp.AddPolygon(pts);
                // Clipping the control to the arrow means clicks outside it are not taken, and
                // also cuts off the outer half of the 2-pixel outline drawn above.
                // Setting it repaints the control, so it is set only when the arrow's size changes.
                RegionUpdate(gp, e.Graphics);
                gp.Dispose();
 
         }

    }
}
