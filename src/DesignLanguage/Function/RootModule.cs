/*
 * Builds the root block of a design: a flat-styled module that keeps lists of interrupts and
 * functions and names itself from a counter shared by every RootModule instance. The constructor
 * sets the appearance and takes the next counter value for Text, Name and OrderNumber. It then
 * increments the counter, tags the block as a Root item and declares which toolbox items it
 * accepts. The other properties are hidden from the property grid and only store values for other
 * code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace LorreNo.DesignLanguage.Function
{
    public class RootModule : BaseModule
    {
        private int _ComponentInterfaceCount = 0;
        #region external
        private List<Interrupt> _InterruptList = new List<Interrupt>();
        [Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get { return _InterruptList; }
            set { _InterruptList = value; }
        }
        
        private List<FunctionType> _Functions = new List<FunctionType>();
        [Browsable(false)]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }
        }

        private int _IterationCount = 1;
        [Browsable(false)]
        public override int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        /// <summary>
        /// Defaults to 99 here; both this and IterationCount override base properties with plain
        /// stored values.
        /// </summary>
        private int _Probability = 99;
        [Browsable(false)]
        public override int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }

        /// <summary>
        /// Static, so one counter serves all RootModule instances; setting Number on any instance
        /// changes the name the next constructed root receives.
        /// </summary>
        private static int _Number = 1;
        [ModuleData, Browsable(false)]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        #endregion
        public RootModule()
        {
            #region appearance
            //APPEARANCE
            this.BackColor = System.Drawing.Color.DarkTurquoise;//not applicable
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 60, 1);
            this.FlatAppearance.BorderSize = 4;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.BlueViolet;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Size = new System.Drawing.Size(70, 40);

            //NAMING

            this.Text = "ROOT" + _Number;
            this.Name = "ROOT" + _Number;
            // Copied before the increment below, so the first root gets order 1 and name ROOT1,
            // and the second gets order 2 and ROOT2.
            _OrderNumber = _Number;

            //GENERAL USER DATA
            _Number++;

            //COMPONENT TAG INFO
            this.Tag = new SComponentTag(ItemType.Root);
            // Declares which item types may be dropped from the toolbox into this block: General,
            // Array, Function and Task.
            ItemTypeAssign(ItemTypeOwner.Toolbox, ItemType.General, ItemType.Array, ItemType.Function, ItemType.Task);
            #endregion
        }

        /// <summary>
        /// Initialized to 1 before the constructor body runs, then overwritten there with the
        /// counter value.
        /// </summary>
        private int _OrderNumber = 1;
        [Browsable(false)]
        [ModuleData]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
    }
}
