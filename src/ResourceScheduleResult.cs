/*
 * Records one time slot for a named resource, given as a start time and an end time.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace LorreNo
{
    public class ResourceScheduleResult
    {
        private string _ResourceName = string.Empty;
        /// <summary>
        /// -1 marks a time not yet given when the parameterless constructor is used; the
        /// three-argument constructor stores its values without checking their order.
        /// </summary>
        private int _TimeStart = -1;
        private int _TimeEnd = -1;

        public ResourceScheduleResult()
        {
        }

        public ResourceScheduleResult(string n,int ts, int te)
        {
            _ResourceName = n;
            _TimeStart = ts;
            _TimeEnd = te;
        }
        public string ResourceName
        {
            get { return _ResourceName; }
            set { _ResourceName = value; }
        }
        public int TimeStart
        {
            get { return _TimeStart; }
            set { _TimeStart = value; }
        }
        public int TimeEnd
        {
            get { return _TimeEnd; }
            set { _TimeEnd = value; }
        }
    }
}
