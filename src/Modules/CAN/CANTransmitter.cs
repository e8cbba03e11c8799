/*
 * CANTransmitter is a flat blue button control for a CAN transmitter, with cycle, iteration and
 * probability settings hidden from the property grid. A class-wide counter numbers instances in
 * construction order, giving labels CT1, CT2 and so on. The constructor tags each instance as
 * ItemType.CANTransmitter.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.Modules.CAN
{
	 [DefaultProperty("CLBCount")]
    public class CANTransmitter : BaseModule
    {
		  /// <summary>
		  /// Kept apart from the counters of the other module classes, so CT and PD numbering each
		  /// begin at 1.
		  /// </summary>
		  private static int _Number = 1;
		  private int _ComponentInterfaceCount = 0;
		  private CANCore _OwnerCore;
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
				// Reads and writes the shared counter rather than a per-instance value; assigning
				// it sets the number that the next constructed transmitter uses.
				get { return _Number; }
				set { _Number = value; }
		  }
		  /// <summary>
		  /// Not marked Browsable(false), so it appears in the property grid, and no constructor
		  /// sets it.
		  /// </summary>
		  public CANCore OwnerCore
		  {
				get { return _OwnerCore; }
				set { _OwnerCore = value; }
		  }
		  public CANTransmitter()
        {
				#region Initialize
				BackColor = Color.DodgerBlue;
				FlatAppearance.BorderColor = Color.FromArgb(110, 88, 1);
				FlatAppearance.BorderSize = 4;
				FlatAppearance.MouseDownBackColor = Color.DeepSkyBlue;
				FlatAppearance.MouseOverBackColor = Color.DeepPink;
				FlatStyle = FlatStyle.Flat;
				Size = new Size(40, 30);
				Text = "CT" + _Number;
				Name = "CT" + _Number;
				_Number++;
				Tag = new SComponentTag(ItemType.CANTransmitter);
				#endregion
		  }
    }
}
