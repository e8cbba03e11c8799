/*
 * Defines the function block placed on the design surface, and a project-level list of hardware
 * library paths. Each new FunctionModule takes its display name and OrderNumber from a counter
 * shared by all instances, then appends an entry to a shared name list. Its properties are edited
 * in a property grid: Operands feed the EditorText summary, refName rewrites the visible Text, and
 * MapToHw sets Cycle. Reading InterruptSources refills the shared choice list that
 * StringListConverter offers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;

namespace LorreNo
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FunctionModule : BaseModule
    {
        private List<Interrupt> _InterruptList = new List<Interrupt>();
        [System.ComponentModel.Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get { return _InterruptList; }
            set { _InterruptList = value; }
        }
        private List<FunctionType> _Functions = new List<FunctionType>();
        [System.ComponentModel.Browsable(false)]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }

        }
        /// <summary>
        /// IterationCount and Probability override base members with starting values 1 and 99; only
        /// Probability is shown in the grid.
        /// </summary>
        private int _IterationCount = 1;
        [System.ComponentModel.Browsable(false)]
        public override int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }
        private int _Probability = 99;
        [System.ComponentModel.Browsable(true)]
        public override int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        private int _ComponentInterfaceCount;
        [System.ComponentModel.Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }
        /// <summary>
        /// Static, so Number reads and writes one counter for every FunctionModule; setting it on
        /// any instance changes the name the next constructed module receives.
        /// </summary>
        private static int _Number = 1;
        [ModuleData]
        [System.ComponentModel.Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        /// <summary>
        /// Per-instance copy of the counter value taken at construction, shown read-only under
        /// Debugging.
        /// </summary>
        private int _OrderNumber = 1;
        [Browsable(true), Category("Debugging"), ReadOnly(true)]
        [ModuleData]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
        private bool _MapToHw = false;
        [ModuleData]
        [System.ComponentModel.Description("CDFG: if true, map this function to hardware, Cycle will be updated")]
        [System.ComponentModel.Browsable(false)]
        [Category("CDFG Configuration")]
        public bool MapToHw
        {
            get { return _MapToHw; }
            // Each assignment recomputes Cycle: 1 when mapped to hardware, 2 otherwise, so Cycle
            // follows the last value written here.
            set { _MapToHw = value; UpdateCycle(); }
        }
        private void UpdateCycle()
        {
            if (_MapToHw) Cycle = 1;
            else Cycle = 2;
        }
        public override string EditorText
        {
            get
            {
                // Builds one line per input and per output operand in the form "input: (location,
                // type name)", and replaces an empty side with a placeholder line. Example: one
                // input at location 3 and no outputs gives "input: (3, " plus the DataTypes name,
                // then ")\n", followed by "No output\n\n".
                string temp = string.Empty;
                if (Operands.Inputs.Count > 0)
                {
                    foreach (OperandType op in Operands.Inputs)
                    {
                        // Enum.GetName returns null for a value not defined in DataTypes, which
                        // the concatenation renders as empty text.
                        temp += "input: (" + op.Location + ", " + System.Enum.GetName(typeof(DataTypes), op.Type) + ")\n";
                    }
                }
                else
                { temp += "No input\n"; }

                if (Operands.Outputs.Count > 0)
                {
                    foreach (OperandType op in Operands.Outputs)
                    {
                        temp += "output: (" + op.Location + ", " + System.Enum.GetName(typeof(DataTypes), op.Type) + ")\n";
                    }
                }
                else
                { temp += "No output\n\n"; }
                return temp;
            }
            // Assignments are ignored; the text is derived from Operands on every read.
            set
            {
            }
        }
        private Operands _Operands = new Operands();
        /// <summary>
        /// this property is required for OutPut parsing 
        /// </summary>
        [Category("Configuration"), Description("inputs (parameters) and outputs (returning values) of the function"), Browsable(true)]
        [ModuleData]
        public Operands Operands
        {
            get { return _Operands; }
            set { _Operands = value; }
        }
        /// <summary>
        /// Shared across all instances; this class only appends to it, once per constructed module.
        /// </summary>
        private static List<string> _FunctionList = new List<string>();
        public static List<string> FunctionList
        {
            get { return _FunctionList; }
            set { _FunctionList = value; }
        }

        private bool _IsISR = false;
        [Description("if this is an interrupt service routine, this is true"), Browsable(true), ModuleData]
        [Category("Interrupt Settings")]
        public bool IsISR
        {
            get { return _IsISR; }
            set { _IsISR = value; }
        }
        private List<InterruptSource> _InterruptSources = new List<InterruptSource>();
        [Description("if this is an ISR, remark its sources"), Browsable(true), ModuleData]
        [Category("Interrupt Settings")]
        public List<InterruptSource> InterruptSources
        {
            get
            {
                // Reading the property clears the shared StringListConverter list and refills it
                // with the name of every interrupt of every component in
                // SelectedBSP.DefinedComponents. The grid's drop-down therefore reflects the
                // components defined at that moment.
                StringListConverter.listItems.Clear();
                foreach (BaseModule component in SelectedBSP.DefinedComponents)
                {
                    foreach (Interrupt irq in component.InterruptList)
                    {
                        StringListConverter.listItems.Add(irq.Name);
                    }
                }
                // The stored list itself is returned unchanged; only the offered choices are
                // rebuilt.
                return _InterruptSources;
            }
            set { _InterruptSources = value; }
        }
        public string _refName = "-";
        /// <summary>
        /// reference name of the function, used in text-editor CPI
        /// </summary>
        [Category("Configuration"), Description("in textual development, name of the function, you will access this operator by using this name from your application."), Browsable(true)]
        [ModuleData]
        public string refName
        {
            get { return _refName; }
            set
            {
                // Keeps Text in the form refName:rest by replacing everything up to the first
                // colon. Example: Text "F3" with refName "add" gives "add:F3"; setting "sum" next
                // cuts after the first colon and gives "sum:F3". Text without a colon is kept
                // whole behind the new prefix.
                _refName = value;
                string buffer = Text;
                if (buffer.Contains(":"))
                {
                    buffer = buffer.Substring(buffer.IndexOf(":") + 1);
                }
                Text = buffer.Insert(0, _refName + ":");
            }
        }
        private int _refCount = 0;
        [Description("CDFG: the number of references for this variable"), Browsable(false)]
        [Category("CDFG Debugging")]
        [ModuleData]
        [ReadOnly(true)]
        public int refCount
        {
            get { return _refCount; }
            set { _refCount = value; }
        }
        public FunctionModule()
        {
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 60, 1);
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.BlueViolet;
            this.FlatStyle = FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Size = new System.Drawing.Size(70, 40);
            // Name and Text use the shared counter before it is incremented, so the first module
            // is F1 and the next F2, and OrderNumber stores the same number.
            this.Text = "F" + _Number.ToString();
            this.Name = "F" + _Number.ToString();
            _OrderNumber = _Number++;
            this.Tag = new SComponentTag(ItemType.Function);
            ItemTypeAssign(ItemTypeOwner.Toolbox, new ItemType[]{ItemType.General,ItemType.Array, ItemType.If, 
                ItemType.ElseIf, ItemType.Else,ItemType.Loop,ItemType.Expressions});
            // The entry records refName as it is at construction, "-" for a new instance, giving
            // entries such as "-:F1".
            _FunctionList.Add(this.refName + ":" + Name);
        }
    }
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ProjectProperties
    {
        /// <summary>
        /// Project-wide list of hardware library paths, exposed for editing through the expandable
        /// converter.
        /// </summary>
        private List<HwLibraryPath> _HwLibraryList = new List<HwLibraryPath>();
        public List<HwLibraryPath> HwLibraryList
        {
            get { return _HwLibraryList; }
            set { _HwLibraryList = value; }
        }
    }
}
