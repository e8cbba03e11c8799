/*
 * Supplies two property-grid converters for locations. LocationInfoConverter turns a LocationInfo
 * into a one-line text of its number and name and parses that text back by position.
 * LocationInfoNameConverter offers a drop-down of location labels built from
 * SelectedBSP.DefinedLocations each time the grid asks. It hands the chosen or typed label through
 * as a plain string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace LorreNo
{
    public class LocationInfoConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(LocationInfo))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is LocationInfo)
            {
                LocationInfo locationInfo = (LocationInfo)value;
                // Example: Number 2 with Name "X" gives "NU:2,NA:X"; ConvertFrom reverses this by
                // cutting three characters from each field.
                return "NU:" + locationInfo.Number + ",NA:" + locationInfo.Name;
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
                    // Only the first two comma-separated fields are read, so a name containing a
                    // comma keeps only the text before it. A non-integer number or a missing field
                    // goes to the catch.
                    string v1 = ((string)v.GetValue(0)).Substring(3);
                    string v2 = ((string)v.GetValue(1)).Substring(3);
                    LocationInfo locationInfo = new LocationInfo();
                    locationInfo.Number = Int32.Parse(v1);
                    locationInfo.Name = v2;
                    return locationInfo;
                }
                catch
                {
                    throw new ArgumentException(
                            "Can not convert '" + (string)value +
                            "' to type LocationInfo");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

    }
    public class LocationInfoNameConverter : TypeConverter
    {
        public LocationInfoNameConverter()
        {
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// The list is rebuilt on every call, so it follows the currently defined locations. The
        /// entry "0:NONE" comes first, then one "number:name" label per location, such as "2:X".
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> locations = new List<string>();
            locations.Add("0:NONE");
            foreach (LocationInfo loc in SelectedBSP.DefinedLocations)
            {
                locations.Add(loc.Number.ToString() + ":" + loc.Name);
            }
            return new TypeConverter.StandardValuesCollection(locations);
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
                    // The text is returned unchanged, so the property holds the label string, not
                    // a LocationInfo. GetStandardValuesExclusive is not overridden, so the base
                    // returns false and typed text outside the list is accepted too.
                    return s;
                }
                catch
                {
                    throw new ArgumentException(
                            "Can not convert '" + (string)value +
                            "' to type LocationInfoName");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
