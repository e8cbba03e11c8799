/*
 * Shows a Resources value in a property grid as one line holding its CLB and IO counts, and parses
 * a typed line back into a new Resources object. The expandable base keeps both counts editable as
 * sub-properties.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LorreNo
{
    public class ResourceConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(Resources))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Resources)
            {
                Resources resources = (Resources)value;
                // Example: CLBCount 12 and IOCount 4 give "CL:12,IO:4".
                return "CL:" + resources.CLBCount + ",IO:" + resources.IOCount;
            }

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
                    // Each field loses its first three characters and must then be an integer, so
                    // "CL:12,IO:4" parses back to 12 and 4. A missing field, or text such as
                    // "CL:x", throws and is rethrown as an ArgumentException.
                    string v1 = ((string)v.GetValue(0)).Substring(3);
                    string v2 = ((string)v.GetValue(1)).Substring(3);
                    Resources resources = new Resources();
                    resources.CLBCount = Int32.Parse(v1);
                    resources.IOCount = Int32.Parse(v2);
                    return resources;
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
