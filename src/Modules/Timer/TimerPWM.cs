/*
 * Defines a PWM timer block drawn as a square-wave outline with the letters P, W and M. Each new
 * instance takes its name from a static counter shared by all instances and then increments it.
 * Output frequency and duty cycle are the configuration values; when ModuleType saves and loads
 * the block, the frequency travels through the clock list. The paint handler rebuilds the outline
 * from the client area on each paint and passes the path to RegionUpdate.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace LorreNo.Modules.Timer
{
    [DefaultProperty("OutputFrequency")]
    public class TimerPWM : BaseModule
    {
        /// <summary>
        /// Shared by all instances and starting at 1; the constructor reads it and then increments
        /// it, and Number exposes it to saving and loading.
        /// </summary>
        static int _Number = 1;
        int _ComponentInterfaceCount = 0;
        RefList _RefList = new RefList();
        int _CycleExpression = 1;
        int _Cycle = 1;
        int _IterationCount = 1;
        int _Probability = 99;
        /// <summary>
        /// A new FrequencyUnit, so 32 KHz until ModuleType.DeSerialize replaces it with clock entry
        /// 0.
        /// </summary>
        FrequencyUnit _OutputFrequency = new FrequencyUnit();
        /// <summary>
        /// Starts at 50 percent.
        /// </summary>
        int _DutyCycle = 50;


        [Browsable(false)]
        public RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }

        [Browsable(false)]
        public int CycleExpression
        {
            get { return _CycleExpression; }
            set { _CycleExpression = value; }
        }

        [Browsable(false)]
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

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
        /// FrequencyUnit has no text branch in DeSerialize, so this value is carried in the clock
        /// list rather than in the name/text pairs.
        /// </summary>
        [Description("Output Frequency"), Category("Configuration"), Browsable(true), ModuleData]
        public FrequencyUnit OutputFrequency
        {
            get { return _OutputFrequency; }
            set { _OutputFrequency = value; }
        }

        /// <summary>
        /// Only values from 0 to 100 are kept; anything else is ignored.
        /// </summary>
        [Category("Configuration"), Description("the length of the positive edge in terms of percentage, minimum value is 0, maximum value is 100"), Browsable(true), ModuleData]
        public int DutyCycle
        {
            get
            {
                return _DutyCycle;
            }
            set
            {
                if (value >= 0 && value <= 100)
                    _DutyCycle = value;
            }
        }


        /// <summary>
        /// Backed by the static counter, so reading or writing it through any instance touches the
        /// one shared value. Loading a saved PWM sets it to the saved value after that PWM's
        /// constructor has already incremented it.
        /// </summary>
        [ModuleData]
        [Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
            }
        }


        public TimerPWM()
        {

            AutoSize = false;
            BackColor = Color.OrangeRed;
            FlatAppearance.BorderColor = Color.FromArgb(140, 60, 1);
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.DarkMagenta;
            FlatAppearance.MouseOverBackColor = Color.AliceBlue;
            FlatStyle = FlatStyle.Flat;
            Size = new Size(160, 50);
            Font = new Font("Microsoft Sans Serif", 12.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            // Left empty so no caption competes with the letters drawn by the paint handler.
            Text = "";
            // Example: the first PWM built is named PWM1 and leaves the counter at 2.
            Name = "PWM" + _Number.ToString();
            _Number++;
            Tag = new SComponentTag(ItemType.TimerPWM);
            Paint += new PaintEventHandler(TimerPWM_Paint);

        }

        void TimerPWM_Paint(object sender, PaintEventArgs e)
        {
            // Winding fill mode decides which parts of the traced outline count as inside the
            // path.
            GraphicsPath gp = new GraphicsPath(FillMode.Winding);

            Rectangle M = this.ClientRectangle;

            // Leaves a 10-pixel margin; at the default 160 by 50 size, M becomes 140 by 30 at (10,
            // 10).
            M.Inflate(-10, -10);
            // Twelve points trace a square wave along the top, with the high level at M.Y, the low
            // level at three quarters of the height, and each step a fifth of the width; the shape
            // is closed along the bottom. At 140 by 30 the low level is y = 32 (10 + 90/4 with
            // integer division), and the steps fall at x = 38, 66, 94 and 122.
            Point[] b ={
                        new Point(
                            M.X, M.Y),
                        new Point(
                            M.X+M.Width/5, M.Y),
                        new Point(
                            M.X+M.Width/5, M.Y+3*M.Height/4),
                        new Point(
                            M.X+2*M.Width/5, M.Y+3*M.Height/4),
                        new Point(
                            M.X+2*M.Width/5, M.Y),
                        new Point(
                            M.X+3*M.Width/5, M.Y),
                        new Point(
                            M.X+3*M.Width/5, M.Y+3*M.Height/4),
                        new Point(
                            M.X+4*M.Width/5, M.Y+3*M.Height/4),
                        new Point(
                            M.X+4*M.Width/5, M.Y),
                        new Point(
                            M.X+M.Width, M.Y),
                        new Point(
                            M.X+M.Width, M.Y+M.Height),
                        new Point(
						    M.X, M.Y+M.Height)
					    };
            // The pen uses the border colour and is disposed as soon as the outline is drawn.
            Pen pen = new Pen(FlatAppearance.BorderColor, 2);
            e.Graphics.DrawPolygon(pen, b);
            pen.Dispose();
            // Grows M by one pixel on each side before placing the letters. At the default size it
            // becomes 142 by 32 at (9, 9), so P, W and M land at x = 12, 68 and 125 with y = 12,
            // each on one of the three high segments.
            M.Inflate(1, 1);

            // The path receives the same points as the drawn outline, so it matches the visible
            // shape.
            gp.AddPolygon(b);
            SolidBrush brush = new SolidBrush(FlatAppearance.BorderColor);
            e.Graphics.DrawString("P", Font, brush, new Point(
                            M.X + 3, M.Y + 3));
            e.Graphics.DrawString("W", Font, brush, new Point(
                            M.X + 2 * M.Width / 5 + 3, M.Y + 3));
            e.Graphics.DrawString("M", Font, brush, new Point(
                            M.X + 4 * M.Width / 5 + 3, M.Y + 3));
            brush.Dispose();

            // This is rebuilt when the shape's size changes, so the clickable shape follows it.
            // Setting it repaints the control, so it is not set again on every paint.
            RegionUpdate(gp, e.Graphics);
            // Disposed only after RegionUpdate has been given the path.
            gp.Dispose();



        }

    }


}
