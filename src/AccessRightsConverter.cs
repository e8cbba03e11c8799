/*
 * Converts AccessRights values to and from a single comma-separated text line, so a property grid
 * can show them on one row and accept typed edits. The inherited expandable behaviour still lists
 * the flags as sub-properties. ConvertTo writes three fields, each a three-character tag followed
 * by a boolean. ConvertFrom reads the same layout back by position, so both methods must keep the
 * field order in step.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace LorreNo
{
    public class AccessRightsConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(AccessRights))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is AccessRights)
            {
                AccessRights accessRights = (AccessRights)value;
                // Example: Readable true, Writable false and Rewritable true give
                // "RE:True,WR:False,RW:True"; ConvertFrom skips the tags.
                return "RE:" + accessRights.Readable + ",WR:" + accessRights.Writable + ",RW:" + accessRights.Rewritable;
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
                    // Substring(3) drops the first three characters whatever they are, so the tags
                    // are not checked and fields are read by position only. Fewer than three
                    // fields, or text that is not a boolean, lands in the catch below.
                    string v1 = ((string)v.GetValue(0)).Substring(3);
                    string v2 = ((string)v.GetValue(1)).Substring(3);
                    string v3 = ((string)v.GetValue(2)).Substring(3);
                    AccessRights accessRights = new AccessRights();
                    accessRights.Readable = bool.Parse(v1);
                    accessRights.Writable = bool.Parse(v2);
                    accessRights.Rewritable = bool.Parse(v3);
                    return accessRights;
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
