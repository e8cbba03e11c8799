/*
 * Holds one interrupt source name, edited through StringListConverter in property grids; ToString
 * returns the name so it displays directly.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace LorreNo
{
    public class InterruptSource
    {
        string _Source = string.Empty;

        [TypeConverter(typeof(StringListConverter))]
        public string Source
        {
            get { return _Source; }
            set
            {
                _Source = value;
            }
        }

        public override string ToString()
        {
            return _Source;
        }
    }
}
