/*
 * LocationInfo pairs a location number with a name and accepts both from one string of the form
 * number:name. OperandType combines a DataTypes value with a LocationInfo but exposes only the
 * location name. Operands keeps separate input and output lists of OperandType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace LorreNo
{
    [TypeConverter(typeof(LocationInfoConverter))]
	 public class LocationInfo
	 {
        int _Number = 0;
		  
		  [ReadOnly(true)]
		  [Browsable(true)]
		  [Category("Location")]
		  [Description("the unique number for the location")]
		  public int Number	
        {
            get { return _Number; }
            set { _Number = value; }
        }

        string _Name = "NONE";

        [Category("Location")]
        [Description("descriptive text of the location")]
		  [Browsable(true)]
		  [TypeConverter(typeof(LocationInfoNameConverter))]
		  public string Name
        {
            get { return _Name; }
            set 
            {
					 // The split uses the last colon: 3:RAM sets Number 3 and Name RAM. A prefix
					 // that is not an integer, such as x:RAM or 1:2:RAM, makes int.Parse throw
					 // FormatException, and a null value throws at Contains.
					 if (value.Contains(":"))
					 {
						  Number = int.Parse(value.Substring(0, value.LastIndexOf(":")));
						  _Name = value.Substring(value.LastIndexOf(":") + 1);
					 }
					 else
					 {
						  _Name = value;
					 }
				}
        }

        public LocationInfo()
        {
				// With no defined location the instance keeps Number 0 and Name NONE; otherwise it
				// copies the first one.
				if (SelectedBSP.DefinedLocations.Count > 0)
				{
					 _Name = SelectedBSP.DefinedLocations[0]._Name;
					 Number = SelectedBSP.DefinedLocations[0]._Number;
				}
        }

        public LocationInfo(string s, int n)
        {
            _Name = s;
            _Number = n;
        }
    }

	 [TypeConverter(typeof(LocationInfoConverter))]
	 public class OperandType
    {
		  LocationInfo _Location = new LocationInfo();
		  DataTypes _Type;
		  bool _Modified = false;

		  [Description("select one location")]
		  [TypeConverter(typeof(LocationInfoNameConverter))]
		  [Browsable(true)]
		  [ModuleData]
		  public string Location
		  {
				get { return _Location.Name; }
				// Goes through LocationInfo.Name, so a number:name string also updates the hidden
				// location number.
				set { _Location.Name = value; }
		  }

		  [Browsable(true)]
		  [Description("operand type")]
		  [ModuleData]
		  public DataTypes Type
		  {
				get { return _Type; }
				set { _Type = value; }
		  }

		  [Description("It is true for outputs. Also, inputs may be modified in operation. User must note this via Modified")]
		  [Browsable(true)]
		  [ModuleData]
		  public bool Modified
		  {
				get { return _Modified; }
				set { _Modified = value; }
		  }

		  /// <summary>
		  /// Compares only the location name and the type, so operands with the same name but
		  /// different location numbers are equal. obj must be an OperandType, or the cast throws.
		  /// </summary>
		  public bool IsEquals(object obj)
		  {
				OperandType opdt = (OperandType)obj;
				if (Location == opdt.Location && Type == opdt.Type)
					 return true;
				else
					 return false;
		  }

		  public override string ToString()
		  {
				// Gives text such as General,RAM; an undefined DataTypes value yields just the
				// comma and the name.
				return Enum.GetName(typeof(DataTypes), _Type) + "," + _Location.Name;
		  }
	 }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Operands
    {
        List<OperandType> _Inputs = new List<OperandType>();
        List<OperandType> _Outputs = new List<OperandType>();
        [Description("input list")]
		  [Browsable(true)]
		  [ModuleData]
        public List<OperandType> Inputs
        {
            get { return _Inputs; }
            set { _Inputs = value; }
        }

        [Description("output list")]
		  [Browsable(true)]
		  [ModuleData]
        public List<OperandType> Outputs
        {
            get { return _Outputs; }
            set { _Outputs = value; }
        }

		  /// <summary>
		  /// Returns the live list, not a copy, so callers that add to it change this object; every
		  /// value other than Structure.Input selects the outputs.
		  /// </summary>
		  public List<OperandType> Get(Structure s)
		  {
				if (s == Structure.Input)
					 return _Inputs;
				else 
					 return _Outputs;
		  }

		  public List<OperandType> GetOther(Structure s)
		  {
				if (s == Structure.Input)
					 return _Outputs;
				else 
					 return _Inputs;
		  }

        public override string ToString()
        {
            // Two inputs and one output give In#2,Out#1.
            return "In#" + _Inputs.Count.ToString() + ",Out#" + _Outputs.Count.ToString();
        }
    }
}
