/*
 * TimerCore is a fixed-size flat button control drawn as a clock face: its paint handler strokes a
 * circle with four tick marks and narrows the control's region to that circle. Instances are
 * numbered from a class-wide counter. The constructor passes Draggable and four timer-related item
 * types to ItemTypeAssign.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace LorreNo.Modules.Timer
{
	 [DefaultProperty("CLBCount")]
    public class TimerCore : BaseModule
    {
		  private static int _Number = 1;
		  private int _ComponentInterfaceCount = 0;
		  private RefList _RefList = new RefList();
		  private int _CycleExpression = 1;
		  private int _Cycle = 1;
		  private int _IterationCount = 1;
		  private int _Probability = 99;

		  [Browsable(false)]
		  public RefList RefList
		  {
				get { return _RefList; }
				set { this._RefList = value; }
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
		  [Browsable(false)]
		  [ModuleData]
		  public int Number
		  {
				get { return _Number; }
				set { _Number = value; }
		  }
		  public TimerCore()
          {
				#region Initialize Component
				// AutoSize off keeps the fixed 100 by 100 size set below.
				AutoSize = false;
				BackColor = Color.Blue;
				FlatAppearance.BorderColor = Color.FromArgb(140, 60, 1);
				FlatAppearance.BorderSize = 0;
				FlatAppearance.MouseDownBackColor = Color.DarkMagenta;
				FlatAppearance.MouseOverBackColor = Color.AliceBlue;
				FlatStyle = FlatStyle.Flat;
				Size = new Size(100, 100);
				Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
				// Text has a space before the number and Name does not, so the first instance
				// shows Timer Core1 and is named TimerCore1.
				Text = "Timer Core" + _Number;
				Name = "TimerCore" + _Number;
				_Number++;
				Tag = new SComponentTag(ItemType.TimerCore);
                ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.TimerCounter, ItemType.TimerInputCapture, ItemType.TimerPWM, ItemType.Clock);
				#endregion

				#region On Paint (Draw circle, lines and change control region)
				this.Paint += new PaintEventHandler(TimerCore_Paint);
				#endregion
		  }	

		  void TimerCore_Paint(object sender, PaintEventArgs e)
		  {
				GraphicsPath gp = new GraphicsPath(FillMode.Winding);
				Pen pen = new Pen(this.FlatAppearance.BorderColor,2);

				Rectangle cr = this.ClientRectangle;
				// With a 100 by 100 client area, the circle's box becomes x 10, y 10, width 80,
				// height 80.
				cr.Inflate(-10, -10);
				e.Graphics.DrawEllipse(pen, cr);
				// Each tick runs inward one eighth of the diameter from a compass point. For that
				// box the top tick goes from (50,10) to (50,20), and the right one goes from
				// (80,50) to (90,50).
				e.Graphics.DrawLines(pen, new Point[] { new Point(cr.X + cr.Width / 2, cr.Y), new Point(cr.X + cr.Width / 2, cr.Y + cr.Height / 8) });
				e.Graphics.DrawLines(pen, new Point[] { new Point(cr.X + cr.Width / 2, cr.Bottom), new Point(cr.X + cr.Width / 2, cr.Y + 7 * cr.Height / 8) });
				e.Graphics.DrawLines(pen, new Point[] { new Point(cr.X, cr.Y + cr.Height / 2), new Point(cr.X + cr.Width / 8, cr.Y + cr.Height / 2) });
				e.Graphics.DrawLines(pen, new Point[] { new Point(cr.X + 7 * cr.Width / 8, cr.Y + cr.Height / 2), new Point(cr.X + cr.Width, cr.Y + cr.Height / 2) });
				// Growing the box by one pixel per side, to 82 by 82 at (9,9), keeps the outer
				// half of the 2-pixel circle stroke inside the region.
				cr.Inflate(1, 1);
				gp.AddEllipse(cr);
				// Region is replaced when the circle's size changes, so clicks and drawing are limited
				// to the circle and never reach the square corners. Setting it repaints the control,
				// so it is not set again on every paint.
				RegionUpdate(gp, e.Graphics);
				// Pen and path are created on every paint, so they are released here.
				gp.Dispose();
				pen.Dispose();
		  }
    }
}
