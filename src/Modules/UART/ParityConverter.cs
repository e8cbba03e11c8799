using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Resources;

namespace LorreNo.Modules.UART
{
    public class ParityConverter : EnumConverter
    {
        public ParityConverter() : base(typeof(ParityTypes)) { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
             

            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
             
            // Offers the ParityTypes members, shown by name, as the drop-down list, so adding an
            // enum member adds a choice.
            return new TypeConverter.StandardValuesCollection(Enum.GetValues(typeof(ParityTypes)));
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
             
            // Not exclusive, so the grid also takes typed text; a name that is not a member is
            // refused.
            return false;
        }

    }
     
}
