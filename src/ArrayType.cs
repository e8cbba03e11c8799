/*
 * Describes an array variable for the property grid: a list of GeneralType elements, a declared
 * size, a location name and a reference name, plus a debugging reference count. Elements are found
 * by position or by refName, and GeneralLocationUpdate pushes the array's location onto every
 * element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LorreNo;

namespace LorreNo
{
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public class ArrayType
    {
        List<GeneralType> _Elements = new List<GeneralType>();

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("list of array elements")]
        public List<GeneralType> Elements
        {
            get { return _Elements; }
            set { _Elements = value; }
        }

        /// <summary>
        /// The default size is 8, and nothing here ties Length to Elements.Count, so the two can
        /// disagree.
        /// </summary>
        int _Length = 8;

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("size of array")]
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }

        public int IndexOf(GeneralType gt)
        {
            return this.Elements.IndexOf(gt);
        }

        /// <summary>
        /// Returns the first element whose refName equals name, or null; assignments through this
        /// indexer are ignored.
        /// </summary>
        public GeneralType this[string name]
        {
            get
            {
                foreach (GeneralType item in _Elements)
                    if (item.refName == name)
                        return item;
                return null;
            }
            set
            {
            }
        }

        LocationInfo _Location = new LocationInfo();

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("select one location")]
        [TypeConverter(typeof(LocationInfoNameConverter))]
        public string Location
        {
            get { return _Location.Name; }
            set { _Location.Name = value; }
        }

        /// <summary>
        /// The Location setter changes only the array itself; call this afterwards so each
        /// element's Location is overwritten with the array's current location name.
        /// </summary>
        public void GeneralLocationUpdate()
        {
            foreach (GeneralType item in this._Elements)
            {
                item.Location = this.Location;
            }
        }

        string _refName = "-";

        [ModuleData]
        [Browsable(true), Category("Configuration")]
        [Description("in application, this name is used to access data, for textual development in the future")]
        public string refName
        {
            get { return _refName; }
            set { _refName = value; }
        }

        int _refCount = 0;

        [ModuleData]
        [ReadOnly(true)]
        [Browsable(true), Category("Debugging")]
        [Description("CDFG: the number of references for this variable")]
        public int refCount
        {
            get { return _refCount; }
            set { _refCount = value; }
        }

        public override string ToString()
        {
            // Uses the _Location object rather than the Location property, so the last part comes
            // from LocationInfo's own ToString.
            return this._refName + "," + this._Length + "," +  this._Location;
        }
    }
}
