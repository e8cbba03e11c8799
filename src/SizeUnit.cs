/*
 * SizeUnit is a size value with a unit, edited as an expandable entry in the property grid; new
 * instances default to 32 kilobytes.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo
{
    [Description("Expand to see size and units")]
    [TypeConverter(typeof(SizeUnitConverter))]
    public class SizeUnit
    {
        int _Size = 32;
        SizeLengthUnits _Unit = SizeLengthUnits.Kilobyte;
		  /// <summary>
		  /// Public field set only by the string constructor and hidden from the property grid; it
		  /// stays null when the parameterless constructor is used.
		  /// </summary>
		  [Browsable(false)]
		  public string name;

		  public SizeUnit()
		  {
		  }

		  public SizeUnit(String n)
		  {
				name = n;
		  }

		  [Description("the length")]
		  [Category("Size and Unit")]
		  [Browsable(true)]
        public int Size
        {
            get { return _Size; }
            set { _Size = value; }
        }

        [Description("unit of the length")]
        [Browsable(true)]
        [Category("Size and Unit")]
        public SizeLengthUnits Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
    }
}
