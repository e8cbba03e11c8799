using System.Windows.Forms;
using System.ComponentModel;

namespace LorreNo
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GeneralType
    {
        private int _Length = 8;
        [Category("Configuration"),
        Description("size of data in terms of bit"),
        ModuleData,
        Browsable(true)]
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        private int _Value = 0;
        [Browsable(true),
        ModuleData,
        Category("Configuration"),
        Description("Initial Value")]
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        #region hidden shared variables
        private LocationInfo _Location = new LocationInfo();
        [TypeConverter(typeof(LocationInfoNameConverter)),
        Browsable(true),
        ModuleData,
        Category("Configuration"),
        Description("select one location, !!! If this is an array element, this field is overwritten, do not edit here.")]
        public string Location
        {
            get { return _Location.Name; }
            set { _Location.Name = value; }
        }

        private string _refName = "-";
        [Browsable(true), ModuleData,
        Category("Configuration"),
        Description("in application, this name is used to access data, for textual development in the future")]
        public string refName
        {
            get { return _refName; }
            set { _refName = value; }
        }

        private int _refCount = 0;//number of instance for a variable
        [Browsable(true),Category("Debugging"),
        Description("CDFG: the number of references for this variable"),
        ReadOnly(true), ModuleData]
        public int refCount
        {
            get { return _refCount; }
            set { _refCount = value; }
        }
        #endregion

        public override string ToString()
        {
            return "(Location: " + _Location.Name + ", Value: " + _Value.ToString() + ")";
        }
    }
}
