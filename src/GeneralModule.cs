/*
 * KeyStateValue tests one KeyStateValueList flag against a bitmask, and GeneralModule is a flat
 * button control for one general-type item. Each GeneralModule takes its label and order number
 * from a class-wide counter when constructed. Reading EditorText prefixes the button text with the
 * reference name of its GeneralType. Properties tagged ModuleData are the ones
 * ModuleDataAttribute.GetValuesOfTaggedFields collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo
{
    public class KeyStateValue
    {
        /// <summary>
        /// Only the flag named by ksv is tested, and every bit of that flag must be set in
        /// KeyState, so CtrlAlt needs all bits of the combined value. A ksv outside the listed
        /// cases returns false.
        /// </summary>
        public static bool IsPressed(int KeyState, KeyStateValueList ksv)
        {
            if(ksv == KeyStateValueList.Left && (KeyState & (int)KeyStateValueList.Left) == (int)KeyStateValueList.Left)
                return true;
            if (ksv == KeyStateValueList.Right && (KeyState & (int)KeyStateValueList.Right) == (int)KeyStateValueList.Right)
                return true;
            if (ksv == KeyStateValueList.Shift && (KeyState & (int)KeyStateValueList.Shift) == (int)KeyStateValueList.Shift)
                return true;
            if (ksv == KeyStateValueList.Ctrl && (KeyState & (int)KeyStateValueList.Ctrl) == (int)KeyStateValueList.Ctrl)
                return true;
            if (ksv == KeyStateValueList.Middle && (KeyState & (int)KeyStateValueList.Middle) == (int)KeyStateValueList.Middle)
                return true;
            if (ksv == KeyStateValueList.Alt && (KeyState & (int)KeyStateValueList.Alt) == (int)KeyStateValueList.Alt)
                return true;
            if (ksv == KeyStateValueList.CtrlAlt && (KeyState & (int)KeyStateValueList.CtrlAlt) == (int)KeyStateValueList.CtrlAlt)
                return true;
            return false;
        }
    }
	 public class GeneralModule : BaseModule
	 {
		  /// <summary>
		  /// Shared by every instance: each constructor reads it for the label and then increments
		  /// it, so the first module is G1 and the second is G2.
		  /// </summary>
		  private static int _Number = 1;
		  private int _ComponentInterfaceCount = 0;
		  List<Interrupt> _InterruptList = new List<Interrupt>();
		  List<FunctionType> _Functions = new List<FunctionType>();
		  int _IterationCount = 1;
		  int _Probability = 99;
		  int _OrderNumber = 1;
		  GeneralType _General = new GeneralType();

		  [Browsable(false)]
		  public List<Interrupt> InterruptList
		  {
				get { return _InterruptList; }
				set { _InterruptList = value; }
		  }
		  [Browsable(false)]
		  public List<FunctionType> Functions
		  {
				get { return _Functions; }
				set { _Functions = value; }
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
		  [ModuleData]
		  [Browsable(false)]
		  public int Number
		  {
				// Reads and writes the shared counter, so setting it on any instance changes the
				// label that the next constructed module receives.
				get { return _Number; }
				set { _Number = value; }
		  }
		  [ModuleData]
		  [Browsable(false)]
		  public int OrderNumber
		  {
				get { return _OrderNumber; }
				set { _OrderNumber = value; }
		  }

		  /// <summary>
		  /// Drops everything up to and including the first colon, then prefixes refName and a
		  /// colon. With refName A, the text G1 becomes A:G1, and a later refName B turns A:G1 into
		  /// B:G1.
		  /// </summary>
		  private void UpdateText()
		  {
				string temp = this.Text;
				if (temp.Contains(":"))
					 temp = temp.Substring(temp.IndexOf(":") + 1);
				Text = temp.Insert(0, _General.refName + ":");
		  }

		  [Category("Configuration")]
		  [Description("this is a general type of data")]
		  [Browsable(true)]
		  [ModuleData]
		  public GeneralType General
		  {
				get
				{
					 ReferenceTextUpdate();
					 return _General;
				}
				set
				{
					 _General = value;
					 // Keeps the operand's location in step with the new general value.
					 this.OperandType.Location = value.Location;
				}
		  }
		  
		  public override string EditorText
		  {
				get
				{
					 // The text is refreshed as a side effect of reading, so the button label
					 // follows the current reference name.
					 UpdateText();
					 return General.ToString();
				}
				set
				{
				}
		  }
		  
		  public GeneralModule()
		  {
			   #region Initialize Component
				AutoSize = true;
				AutoSizeMode = AutoSizeMode.GrowAndShrink;
				BackColor = Color.Beige;
				FlatAppearance.BorderColor = Color.FromArgb(100, 60, 1);
				FlatAppearance.BorderSize = 0;
				FlatAppearance.MouseDownBackColor = Color.FloralWhite;
				FlatAppearance.MouseOverBackColor = Color.BlueViolet;
				
				FlatStyle = FlatStyle.Flat;
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
				Size = new Size(50, 30);
				Text = "G" + _Number;
				Name = "G" + _Number;
				// OrderNumber takes the value used in the label before the shared counter
				// advances.
				_OrderNumber = _Number++;
				Tag = new SComponentTag(ItemType.General);
				#endregion	
				this.OperandType.Type = DataTypes.General;
		  }
	 }
}
