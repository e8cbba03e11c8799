/*
 * Lets a property grid show a FrequencyUnit as one text line and parse a typed line back, while
 * the expandable base still offers Value and Unit as sub-properties. The text holds two positional
 * fields, an integer and an enum member name, each behind a three-character tag that parsing cuts
 * off unchecked.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LorreNo
{
    public class FrequencyUnitConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(FrequencyUnit))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is FrequencyUnit)
            {
                FrequencyUnit frequencyUnit = (FrequencyUnit)value;
                // Example: Value 100 with some unit member gives "VA:100,UN:" followed by that
                // member's name, which Enum.Parse in ConvertFrom reads back.
                return "VA:" + frequencyUnit.Value + ",UN:" + frequencyUnit.Unit;
            }
            // Converting to FrequencyUnit itself returns the same instance, not a copy.
            if (destinationType == typeof(FrequencyUnit) && value is FrequencyUnit)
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
                    // Fields are taken by position with their first three characters cut off. A
                    // missing field, a non-integer value or an unknown unit name throws and
                    // becomes the ArgumentException below.
                    string v1 = ((string)v.GetValue(0)).Substring(3);
                    string v2 = ((string)v.GetValue(1)).Substring(3);
                    FrequencyUnit frequencyUnit = new FrequencyUnit();
                    frequencyUnit.Value = Int32.Parse(v1);
                    // Enum.Parse is case-sensitive here and also accepts a numeric string.
                    frequencyUnit.Unit = (FrequencyValueUnits)Enum.Parse(typeof(FrequencyValueUnits), v2);
                    return frequencyUnit;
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
