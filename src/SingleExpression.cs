/*
 * Treats an expression as a list of SubExpression parts and derives its time span and scheduling
 * state from them; OpenCloseIndent holds three integers set in one constructor call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using LorreNo;

namespace LorreNo
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class SingleExpression : List<SubExpression>
    {
        /// <summary>
        /// The minimum TimeStart, seeded with TimeEnd: parts spanning 2 to 5 and 4 to 7 give 2. An
        /// empty list gives 0, and a part with start -1 makes the result -1.
        /// </summary>
        public int TimeStart
        {
            get
            {
                int res = this.TimeEnd;

                foreach (SubExpression se in this)
                {
                    if (res > se.TimeStart)
                        res = se.TimeStart;
                }

                return res;
            }
        }

        /// <summary>
        /// The largest TimeEnd, starting from 0, so an empty list or all-negative ends give 0.
        /// </summary>
        public int TimeEnd
        {
            get
            {
                int res = 0;

                foreach (SubExpression se in this)
                {
                    if (res < se.TimeEnd)
                        res = se.TimeEnd;
                }

                return res;
            }
        }

        /// <summary>
        /// True when every part except "=" has a start time other than -1; an empty expression
        /// counts as scheduled.
        /// </summary>
        public bool IsScheduled
        {
            get
            {
                foreach (SubExpression se in this)
                    if ((se.OpName != "=") && (se.TimeStart == -1))
                        return false;
                return true;
            }
        }

        public virtual SubExpression this[string name]
        {
            get
            {
                foreach (SubExpression item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
            set
            {
            }
        }
    }

    public class OpenCloseIndent
    {
        public int OpenIndex;
        public int CloseIndex;
        public int Indentation;
        public OpenCloseIndent(int oi, int ci, int i)
        {
            OpenIndex = oi;
            CloseIndex = ci;
            Indentation = i;
        }
    }
}
