using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Resources;

namespace LorreNo.Modules.UART
{
    public class ParityConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
             

            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
             
            // Offers the ParityTypes enum names as the drop-down list, so adding an enum member
            // adds a choice.
            return new TypeConverter.StandardValuesCollection(Enum.GetNames(typeof(ParityTypes)));
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
             
            // Not exclusive, so the grid also accepts typed text that is not one of the enum
            // names.
            return false;
        }

    }
     
}
