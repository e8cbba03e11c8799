/*
 * Describes one function of a design as an expandable property-grid object: its resource use,
 * whether it maps to hardware, its software and hardware cycle costs, its operands, and its
 * reference name and count. Each new instance takes the next value of a counter shared by all
 * instances as its OrderNumber. Turning MapToHw on or off resets the cycle count of the side it
 * selects to 1.
 */
using ZedGraph;
using LorreNo.Modules;
using System.ComponentModel;
using System.Drawing.Design;

namespace LorreNo
{
    #region Function Type
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FunctionType 
    {
        int _OrderNumber = 1;
        
        Resources _ModuleResources = new Resources();
        bool _MapToHw;
        int _CycleSw = 1;
        int _CycleHw = 1;
        Operands _Operands = new Operands();
        string _refName = "-";
        int _refCount;
        /// <summary>
        /// Shared counter; the constructor copies it into _OrderNumber and then increments it, so
        /// the first function gets 1, the next 2.
        /// </summary>
        static int _Number = 1;
        #region Constructor
        public FunctionType()
            : base()
        {
            _OrderNumber = _Number++;
        }
        #endregion

        #region  Properties

        [Category("Configuration"), Browsable(true), ModuleData  ]
        public Resources Resources
        {
            get { return _ModuleResources; }
            set { _ModuleResources = value; }
        }
        /// <summary>
        /// Though an instance property, it reads and writes the shared counter, so setting it on
        /// one function changes the numbers later functions receive.
        /// </summary>
        [Browsable(false), ModuleData()]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

 
        [Browsable(true), ReadOnly(true), ModuleData, Category("Debugging")]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }

        [Browsable(true), Category("Configuration"), ModuleData, Description("CDFG: if true, map this function to hardware, CycleHw will be active, CycleSw will be deactive")]
        public bool MapToHw
        {
            get { return _MapToHw; }
            set
            {
                // The field is stored before UpdateCycle runs, because UpdateCycle reads it to
                // pick which cycle to reset.
                _MapToHw = value;
                UpdateCycle();
            }
        }
        private void UpdateCycle()
        {
            // Only the newly chosen side is reset to 1; the other cycle count keeps whatever value
            // it had.
            if (_MapToHw)
                CycleHw = 1;
            else
                CycleSw = 1;
 
        }

        [Description("BSP: this function takes this time if it is implemented in sw")]
        [Browsable(true), Category("Configuration"), ModuleData()]
        public int CycleSw
        {
            get { return _CycleSw; }
            set { _CycleSw = value; }
        }

        [Description("BSP: this function takes this time if it is implemented in hw")]
        [Browsable(true), Category("Configuration"), ModuleData()]
        public int CycleHw
        {
            get { return _CycleHw; }
            set { _CycleHw = value; }
        }

        [Description("inputs (parameters) and outputs (returning values) of the function")]
        [Browsable(true), Category("Configuration"), ModuleData()]
        public Operands Operands
        {
            get { return _Operands; }
            set { _Operands = value; }
        }

        [Description("in textual development, name of the function, you will access this operator by using this name from your application.")]
        [Browsable(true), Category("Configuration"), ModuleData()]
        public string refName
        {
            get { return _refName; }
            set { _refName = value; }
        }

        [Description("CDFG: the number of references for this variable")]
        [Browsable(true), Category("Debugging"), ModuleData(), ReadOnly(true)]
        public int refCount
        {
            get { return _refCount; }
            set { _refCount = value; }
        }
        #endregion

        #region Functions
        public override string ToString()
        {
            // Gives a one-line summary for the grid; e.g. refName add with two inputs and one
            // output shows as add,IN:2,OUT:1, and a new function shows its default name -.
            return refName + ",IN:"
                + Operands.Inputs.Count + ",OUT:"
                + Operands.Outputs.Count;

        }
        #endregion
    }
    #endregion
}
