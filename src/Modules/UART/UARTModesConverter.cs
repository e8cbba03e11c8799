/*
 * Converts UARTModes values to and from the text the property grid shows, and lets the grid expand
 * them into their RX and TX fields. Writing produces RX:value,TX:value, and reading parses that
 * same form back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Resources;
using ZedGraph;
namespace LorreNo.Modules.UART
{
    #region structures

    public class UARTModesConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(UARTModes))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is UARTModes)
            {
                UARTModes m = (UARTModes)value;
                // Example: RX true and TX false give RX:True,TX:False.
                return "RX:" + m.RX + ",TX:" + m.TX;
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

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                try
                {
                    string v = (string)value;
                    // Only the first two comma-separated pieces are read; any further pieces are
                    // ignored.
                    string[] vAr = v.Split(',');
                    // Each piece drops exactly three characters for its RX: or TX: prefix, so a
                    // space after the comma leaves a colon in front of the value and the parse
                    // fails.
                    string RX = ((string)vAr.GetValue(0)).Substring(3);
                    string TX = ((string)vAr.GetValue(1)).Substring(3);

                    UARTModes ua = new UARTModes();
                    ua.RX = Boolean.Parse(RX);
                    ua.TX = Boolean.Parse(TX);
                    return ua;
                }
                catch
                {
                    // Any failure, such as fewer than two pieces or a value that is not true or
                    // false, surfaces as one ArgumentException quoting the input.
                    throw new ArgumentException("Can not convert '" + (string)value + "' to type UARTModes");
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
    #endregion
}
