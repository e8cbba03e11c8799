/*
 * Tracks named references with use counts and the busy times of each instance. RefList adds or
 * merges Ref entries by name and answers scheduling queries by claiming the first instance whose
 * free time has passed. Ref holds the counts, per-instance free times, resources and intervals of
 * one name, and Interval records a start and an end where -1 means unset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LorreNo
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class RefList : List<Ref>
    {
        public RefList()
        {
        }

        int _Depth = 1;

        [ModuleData]
        [Browsable(false)]
        public int Depth
        {
            get
            {
                return _Depth;
            }
            set
            {
                _Depth = value;
            }
        }

        string _Name = string.Empty;

        [ModuleData]
        [ReadOnly(true), Browsable(true)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// A name already present has its RefCount increased by one; otherwise a new Ref starts
        /// with RefCount 1.
        /// </summary>
        public void AddRef(string name)
        {
            foreach (Ref r in this)
                if (r.Name == name)
                {
                    r.RefCount++;
                    return;
                }
            this.Add(new Ref(name));
        }

        /// <summary>
        /// Resources are attached only when a new entry is created; an existing entry keeps its own
        /// resources and just gains a count.
        /// </summary>
        public void AddRefPlusResources(string name, Resources res)
        {
            foreach (Ref r in this)
                if (r.Name == name)
                {
                    r.RefCount++;
                    return;
                }
            this.Add(new Ref(name, res));
        }

        /// <summary>
        /// Missing names are added as the same Ref objects, not copies, so both lists share them.
        /// Present names absorb the incoming count: a list holding A at 2 that merges A at 3 and B
        /// at 1 ends with A at 5 and B added.
        /// </summary>
        public void AddRefRange(RefList rl)
        {
            foreach (Ref r in rl)
            {
                if (!IsExist(r))
                {
                    this.Add(r);
                }
            }
        }

        /// <summary>
        /// Returns the first entry with that name, or null; assignments through this indexer are
        /// ignored.
        /// </summary>
        public virtual Ref this[string name]
        {
            get
            {
                foreach (Ref item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Besides reporting a match, this adds r's count to the matching entry, so it changes the
        /// list when it returns true.
        /// </summary>
        bool IsExist(Ref r)
        {
            foreach (Ref item in this)
                if (r.Name == item.Name)
                {
                    item.RefCount += r.RefCount;
                    return true;
                }
            return false;
        }

        public bool IsExist(string name)
        {
            foreach (Ref item in this)
                if (item.Name == name)
                    return true;
            return false;
        }

        /// <summary>
        /// Strips one trailing question mark, then reserves the first instance free at or before
        /// currentTimeline until currentTimeline plus cycle, writing its 1-based index to
        /// instanceIndex. With free times [5, 3], timeline 4 and cycle 2, instance 2 is claimed and
        /// the times become [5, 6]. On false, instanceIndex is left unchanged.
        /// </summary>
        public bool IsInstanceAvailable(string name, int currentTimeline, ref int instanceIndex, int cycle)
        {
            if (name.EndsWith("?"))
                name = name.Substring(0, name.Length - 1);

            int j;

            foreach (Ref r in this)
                if (r.Name == name)
                {
                    // Assumes InstanceFreeTimes has at least InstanceCount entries, which the
                    // InstanceCount setter keeps true.
                    for (j = 0; j < r.InstanceCount; j++)
                        if (r.InstanceFreeTimes[j] <= currentTimeline)
                        {
                            instanceIndex = j + 1;
                            r.InstanceFreeTimes[j] = currentTimeline + cycle;
                            return true;
                        }
                    return false;
                }
            return false;
        }

        /// <summary>
        /// Checks only the first instance, and a hit stores currentTimeline itself, so a repeated
        /// call at the same time also succeeds. Unlike IsInstanceAvailable, no trailing question
        /// mark is stripped.
        /// </summary>
        public bool IsOperandAvailable(string name, int currentTimeline)
        {
            foreach (Ref r in this)
                if (r.Name == name)
                {
                    if (r.InstanceFreeTimes[0] <= currentTimeline)
                    {
                        r.InstanceFreeTimes[0] = currentTimeline;
                        return true;
                    }
                    return false;
                }
            return false;
        }
    }


    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class Ref
    {
        string _Behaviour = string.Empty;
        int _InstanceCount;
        List<int> _InstanceFreeTimes = new List<int>();

        int _RefCount;
        string _Name;

        [TypeConverter(typeof(StringListConverter))]
        [ModuleData]
        [Browsable(true)]
        [Category("Configuration")]
        public string BehaviourFunction
        {
            // Reading this refills the static StringListConverter.listItems: "0-NONE", then each
            // defined function as "refName,OrderNumber", then every FunctionModule entry. Clearing
            // first keeps repeated reads from piling up entries.
            get
            {
                StringListConverter.listItems.Clear();

                StringListConverter.listItems.Add("0-NONE");

                foreach (FunctionType o in SelectedBSP.DefinedFunctions)
                {
                    StringListConverter.listItems.Add(o.refName + "," + o.OrderNumber.ToString());
                }

                foreach (string o in FunctionModule.FunctionList)
                {
                    StringListConverter.listItems.Add(o);
                }

                return _Behaviour;
            }
            set
            {
                _Behaviour = value;
            }
        }

        Resources _ModuleResources = new Resources();

        [Category("Configuration")]
        [Browsable(true)]
        [ModuleData]
        public Resources Resources
        {
            get { return _ModuleResources; }
            set { _ModuleResources = value; }
        }

        Color _DisplayColor = Color.Red;
        public Color DisplayColor
        {
            get { return _DisplayColor; }
            set { _DisplayColor = value; }
        }

        List<Interval> _ModifiedList = new List<Interval>();
        public List<Interval> ModifiedList
        {
            get { return _ModifiedList; }
            set { _ModifiedList = value; }
        }

        List<Interval> _InputList = new List<Interval>();

        public List<Interval> InputList
        {
            get { return _InputList; }
            set { _InputList = value; }
        }

        /// <summary>
        /// A parameterless Ref has the placeholder name "?" and a count of 0, while the named
        /// constructors start at 1; all begin with one instance free from time 0.
        /// </summary>
        public Ref()
        {
            this._RefCount = 0;
            this._Name = "?";
            this._InstanceCount = 1;
            this._InstanceFreeTimes.Add(0);
        }

        public Ref(string itemName)
        {
            this._RefCount = 1;
            this._Name = itemName;
            this._InstanceCount = 1;
            this._InstanceFreeTimes.Clear();
            this._InstanceFreeTimes.Add(0);
        }

        public Ref(string itemName, Resources res)
        {
            this._RefCount = 1;
            this._Name = itemName;
            this._InstanceCount = 1;
            this._InstanceFreeTimes.Clear();
            this._InstanceFreeTimes.Add(0);
            this._ModuleResources = res;
        }

        public int InstanceCount
        {
            get
            {
                return _InstanceCount;
            }
            // Values below 1 are ignored. Any accepted value rebuilds the free-time list with all
            // zeros, so existing reservations are lost: setting 3 gives [0, 0, 0].
            set
            {
                if (value < 1)
                    return;

                _InstanceCount = value;
                _InstanceFreeTimes.Clear();

                for (int i = 0; i < _InstanceCount; i++)
                {
                    _InstanceFreeTimes.Add(0);
                }
            }
        }

        public List<int> InstanceFreeTimes
        {
            get { return _InstanceFreeTimes; } 
            set { _InstanceFreeTimes = value;  }
        }

        public int RefCount
        {
            get { return _RefCount; }
            set { _RefCount = value;  }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value;  }
        }

        public override string ToString()
        {
            return (_Name + "," + _RefCount.ToString() + "," + _InstanceCount.ToString());
        }
    }

    public class Interval
    {
        private int _TimeStart = -1;

        [Browsable(true), ReadOnly(true)]
        public int TimeStart
        {
            get { return _TimeStart; }
            set { _TimeStart = value; }
        }

        private int _TimeEnd = -1;

        [Browsable(true), ReadOnly(true)]
        public int TimeEnd
        {
            get 
            { 
                return _TimeEnd; 
            } 
            set 
            {
                _TimeEnd = value;
            }
        }

        /// <summary>
        /// An interval with both ends at -1 counts as never referred.
        /// </summary>
        public bool IsReferred()
        {
            if ((_TimeEnd == -1) && (_TimeStart == -1))
                return false;

            return true;
        }

        /// <summary>
        /// Ready when the end is int.MaxValue, when both ends are unset, or when a set end is at or
        /// before timeline. With start 2 and end 5, timeline 4 is not ready and timeline 5 is. A
        /// set start with no end is not ready.
        /// </summary>
        public bool IsReady(int timeline)
        {
            if (_TimeEnd == int.MaxValue)
                return true;

            if ((_TimeEnd == -1) && (_TimeStart == -1))
                return true;

            if ((_TimeEnd != -1) && (_TimeEnd <= timeline))
                return true;

            return false;
        }
    }
}
