/*
 * Describes one operation inside an expression for the scheduler. It holds the operation name, the
 * operand names with a written-or-read flag per operand and a duration in Cycle, plus the instance
 * index and the start and end times that ResourceSchedule fills in. Each new instance takes an
 * SE-prefixed name from a counter shared by all instances. IsReady tells whether its result is
 * available at a given time.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace LorreNo
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SubExpression 
    {
        public SubExpression()
        {
            // The first instance is SE1 and the next SE2, since the counter is static and shared
            // by all instances.
            _Name = "SE" + _Number;
            _Number++;
        }

        #region AttributeValues
        private static int _Number = 1;
        [Browsable(false),
        ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        private string _Name = string.Empty;
        [ReadOnly(true),
        Browsable(true), ModuleData]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private List<OperandType> _OperandTypes = new List<OperandType>();
        public List<OperandType> OperandTypes
        {
            get { return _OperandTypes; }
            set { _OperandTypes = value; }
        }

        private string _OpName = string.Empty;
        [ReadOnly(true),
        Browsable(true),
        ModuleData]
        public string OpName
        {
            get { return _OpName; }
            set { _OpName = value; }
        }


        private Resources _ModuleResources = new Resources();
        [Category("Configuration"),
        Browsable(true), ModuleData]
        public Resources Resources
        {
            get { return _ModuleResources; }
            set { _ModuleResources = value; }
        }

        private int _Cycle = 0;
        public int Cycle
        {
            get { return _Cycle; }
            set { _Cycle = value; }
        }

        /// <summary>
        /// Entry 0 is a slot the scheduler skips and operands start at index 1; for an assignment,
        /// index 1 is the target.
        /// </summary>
        private List<string> _OperandNames = new List<string>();
        [ReadOnly(true),
        Browsable(true), ModuleData]
        public List<string> OperandNames
        {
            get { return _OperandNames; }
            set { _OperandNames = value; }
        }

        /// <summary>
        /// One entry per operand, aligned so entry k belongs to OperandNames[k + 1].
        /// </summary>
        private List<bool> _OperandModifieds = new List<bool>();
        [ReadOnly(true),
        Browsable(true), ModuleData]
        public List<bool> OperandModifieds
        {
            get { return _OperandModifieds; }
            set { _OperandModifieds = value; }
        }

        private int _InstanceIndex = 0;
        [ReadOnly(true),
        Browsable(true)]
        public int InstanceIndex
        {
            get { return _InstanceIndex; }
            set { _InstanceIndex = value; }
        }

        /// <summary>
        /// Both times stay -1 until scheduled; the scheduler sets TimeEnd to TimeStart plus Cycle.
        /// </summary>
        private int _TimeStart = -1;
        [ReadOnly(true),
        Browsable(true)]
        public int TimeStart
        {
            get { return _TimeStart; }
            set { _TimeStart = value; }
        }

        private int _TimeEnd = -1;
        [ReadOnly(true),
        Browsable(true)]
        public int TimeEnd
        {
            get { return _TimeEnd; }
            set { _TimeEnd = value; }
        }
        #endregion

        /// <summary>
        /// True only once scheduled and finished by the given time. With TimeEnd 5, IsReady(5) and
        /// IsReady(6) are true and IsReady(4) is false; an unscheduled -1 is always false.
        /// </summary>
        public bool IsReady(int timeline)
        {
            if (_TimeEnd != -1 && _TimeEnd <= timeline)
                return true;
            return false;
        }



    }
}
