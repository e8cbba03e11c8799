/*
 * Offers a drop-down of the strings in one static list shared by every property using this
 * converter. FunctionModule.InterruptSources refills that list. Because the list is not exclusive,
 * the user may also type other text.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace LorreNo
{
    public class StringListConverter : StringConverter
    {
        public static List<string> listItems = new List<string>();
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(listItems.ToArray());
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
