/*
 * Plain data holders for results grouped into one IRFile; each list starts empty, and each setter
 * replaces the whole list. ButtonModifiedCDFG carries a name and a TypeNameTable, and its two
 * subclasses add either a RefList or a list of SingleExpression.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorreNo
{
	 public class IRFile
	 {
		  List<ExecResult> _PosPathExTimesList = new List<ExecResult>();

		  public List<ExecResult> PosPathExTimesList
		  {
				get { return _PosPathExTimesList; }
				set { _PosPathExTimesList = value; }
		  }

		  List<RefGroup> _RefGroupList = new List<RefGroup>();

		  public List<RefGroup> RefGroupList
		  {
				get { return _RefGroupList; }
				set { _RefGroupList = value; }
		  }

		  List<RefGroupRefNames> _RefGroupNameList = new List<RefGroupRefNames>();

		  public List<RefGroupRefNames> RefGroupNameList
		  {
				get { return _RefGroupNameList; }
				set { _RefGroupNameList = value; }
		  }

		  List<ButtonModifiedCDFG> _ButtonModifiedCDFGList = new List<ButtonModifiedCDFG>();

		  public List<ButtonModifiedCDFG> ButtonModifiedCDFGList
		  {
				get { return _ButtonModifiedCDFGList; }
				set { _ButtonModifiedCDFGList = value; }
		  }

		  List<ResourceScheduleResults> _ResourceScheduleResultsList = new List<ResourceScheduleResults>();

		  public List<ResourceScheduleResults> ResourceScheduleResultsList
		  {
				get { return _ResourceScheduleResultsList; }
				set { _ResourceScheduleResultsList = value; }
		  }

		  List<string> _ResourceScheduleResultNameList = new List<string>();

		  public List<string> ResourceScheduleResultNameList
		  {
				get { return _ResourceScheduleResultNameList; }
				set { _ResourceScheduleResultNameList = value; }
		  }
	 }

    /// <summary>
    /// XmlInclude lets XmlSerializer write and read a ButtonModifiedCDFGFunc or
    /// ButtonModifiedCDFGExp held where the declared type is ButtonModifiedCDFG, as in
    /// ButtonModifiedCDFGList, recording the concrete type in the XML. A new subclass needs its own
    /// entry here.
    /// </summary>
    [XmlInclude(typeof(ButtonModifiedCDFGFunc))]
    [XmlInclude(typeof(ButtonModifiedCDFGExp))]
    public class ButtonModifiedCDFG
    {
        /// <summary>
        /// Null until set, unlike the list fields, which start empty.
        /// </summary>
        string _Name;
        List<TypeName> _TypeNameTable = new List<TypeName>();

        public List<TypeName> TypeNameTable
        {
            get { return _TypeNameTable; }
            set { _TypeNameTable = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }

    public class ButtonModifiedCDFGFunc : ButtonModifiedCDFG
    {
        RefList _RefList = new RefList();

        public virtual RefList RefList
        {
            get { return _RefList; }
            set { _RefList = value; }
        }
    }

    public class ButtonModifiedCDFGExp : ButtonModifiedCDFG
    {
        List<SingleExpression> _MultipleExpressions = new List<SingleExpression>();

        public virtual List<SingleExpression> MultipleExpressions
        {
            get { return _MultipleExpressions; }
            set { _MultipleExpressions = value; }
        }
    }
}
