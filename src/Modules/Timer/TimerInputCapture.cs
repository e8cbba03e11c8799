/*
 * Defines the input-capture block of a timer, a flat-styled module. It shows a capture frequency
 * and a selected edge in the property grid, alongside hidden integer properties and a RefList. The
 * constructor sets the colours and a 160 by 50 size, names the block from a counter shared by all
 * TimerInputCapture instances and tags it, then subscribes a Paint handler. That handler draws a
 * row of small arrows along the bottom edge each time the control repaints, which gives the block
 * its own marking.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.Modules.Timer
{
    [DefaultPropertyAttribute("Clock")]
    public class TimerInputCapture : BaseModule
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

        private FrequencyUnit _CaptureFrequency = new FrequencyUnit();
        [Category("Configuration"),
        Browsable(true), ModuleData,
        Description("output signal is generated if the value of captured input signal is equal to the counter whose value is incremented with this frequeny")]
        public FrequencyUnit CaptureFrequency
        {
            get { return _CaptureFrequency; }
            set { _CaptureFrequency = value; }
        }

        /// <summary>
        /// Has no initializer, so a new block starts with the default value of EdgeTypes, the
        /// member whose underlying value is 0.
        /// </summary>
        private EdgeTypes _SelectedEdge;
        [Category("Configuration"),
        Browsable(true), ModuleData,
        Description("selected edge")]
        public EdgeTypes SelectedEdge
        {
            get { return _SelectedEdge; }
            set { _SelectedEdge = value; }
        }

        #endregion

        private static int _Number = 1;
        [Browsable(false), ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        public TimerInputCapture()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.Khaki;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(140, 60, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkMagenta;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Size = new System.Drawing.Size(160, 50);

            //NAMING

            this.Text = "Input Capture" + _Number.ToString();
            this.Name = "InputCapture" + _Number.ToString();
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.TimerInputCapture);
            #endregion

            // Subscribed once per instance in the constructor, so the arrows are redrawn on every
            // repaint.
            this.Paint += new PaintEventHandler(TimerInputCapture_Paint);
        }

        private void TimerInputCapture_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            Pen pen = new Pen(this.FlatAppearance.BorderColor, 1.0f);

            // Filled arrowhead, 4 wide and 7 high, placed at each line's end point, which is its
            // upper end.
            System.Drawing.Drawing2D.AdjustableArrowCap cap = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 7, true);
            pen.CustomEndCap = cap;

            // Multiplying before dividing keeps integer rounding small: with a client width of 160
            // the six arrows sit at x = 26, 53, 80, 106, 133 and 160, each rising 17 pixels from
            // the bottom row.
            for (int i = 1; i <= 6; i++)
                e.Graphics.DrawLine(pen, new Point(r.X + i * r.Width / 6, r.Y + r.Height - 1), new Point(r.X + i * r.Width / 6, r.Y + r.Height - 1 - 17));
            // Both drawing objects are released here because they are created anew on every paint.
            cap.Dispose();
            pen.Dispose();
        }
    }

}
