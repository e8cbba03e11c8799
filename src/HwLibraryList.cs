/*
 * Wraps the project's list of hardware libraries so the property grid can show it as one
 * expandable Configuration entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
 using System.Resources;
using ZedGraph;

namespace LorreNo
{
    #region HwLibraryList
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class HwLibraryList
    {
        List<HwLibrary> _HwLibraryFiles = new List<HwLibrary>();
        [Browsable(true), Category("Configuration"), Description("Hardware Libraries included in this project")]
        public List<HwLibrary> HwLibraryFiles
        {
            get { return _HwLibraryFiles; }
            // The setter replaces the whole list with the given reference.
            set { _HwLibraryFiles = value; }
        }

    }
    #endregion
}
