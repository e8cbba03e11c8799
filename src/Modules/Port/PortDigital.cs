/*
 * PortDigital is a green flat button control for a digital port, holding a RefList and cycle,
 * iteration and probability values that the property grid does not show. A counter shared by all
 * instances gives labels PD1, PD2 and so on in construction order. The constructor tags each
 * instance as ItemType.PortDigital.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LorreNo.Modules.Port
{
	 [DefaultProperty("CLBCount")]
    public class PortDigital : BaseModule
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
				// Backed by the static counter, so it reports the next number to be used, not this
				// instance's; after PD1 and PD2 are built it reads 3.
				get { return _Number; }
				set { _Number = value; }
		  }
		  public PortDigital()
        {
				#region Initialize
				BackColor = Color.PaleGreen;
				FlatAppearance.BorderColor = Color.FromArgb(230, 88, 1);
				FlatAppearance.BorderSize = 4;
				FlatAppearance.MouseDownBackColor = Color.Lime;
				FlatAppearance.MouseOverBackColor = Color.YellowGreen;
				FlatStyle = FlatStyle.Flat;
				Size = new Size(60, 50);
				Text = "PD" + _Number;
				Name = "PD" + _Number;
				_Number++;
				Tag = new SComponentTag(ItemType.PortDigital);
				#endregion
		  }
    }
}
