/*
 * Converts a SizeUnit to a one-line text of a size and a unit name and back, so a property grid
 * can edit it in place. Unlike the parsed fields, the name of the object built in ConvertFrom is
 * copied from the value the edited property currently holds, read through the grid's context.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LorreNo
{
    public class SizeUnitConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(SizeUnit))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is SizeUnit)
            {
                SizeUnit sizeUnit = (SizeUnit)value;
                // Example: Size 64 with some unit member gives "SI:64,UN:" followed by that
                // member's name.
                return "SI:" + sizeUnit.Size + ",UN:" + sizeUnit.Unit;
            }
            // A SizeUnit requested as SizeUnit is returned as the same instance.
            if (destinationType == typeof(SizeUnit) && value is SizeUnit)
                return value;

            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            if (value is string)
            {
                try
                {
                    string s = (string)value;
                    string[] v = s.Split(',');
                    string v1 = ((string)v.GetValue(0)).Substring(3);
                    string v2 = ((string)v.GetValue(1)).Substring(3);
                    // The typed size keeps the name of the size it replaces, by which the loader
                    // finds it again.
                    SizeUnit sizeUnit = new SizeUnit();
                    // Without a context, as when called outside the grid, name keeps its default.
                    // If the context has no PropertyDescriptor, or the current value is null or
                    // not a SizeUnit, the resulting exception is caught below.
                    if (context != null)
                        sizeUnit.name = ((SizeUnit)context.PropertyDescriptor.GetValue(context.Instance)).name;
                    sizeUnit.Size = Int32.Parse(v1);
                    sizeUnit.Unit = (SizeLengthUnits)Enum.Parse(typeof(SizeLengthUnits), v2);
                    return sizeUnit;
                }
                catch
                {
                    throw new ArgumentException(
                        "Can not convert '" + (string)value +
                        "' to type Resources");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
