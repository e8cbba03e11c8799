/*
 * Represents an else branch as a flat turquoise button labelled EL1, EL2 and so on, from a counter
 * shared by every ElseModule. Besides the label, it keeps the same per-module lists and numbers as
 * the other modules, with IterationCount and Probability overriding the base versions. Its
 * constructor registers which item kinds may be nested inside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LorreNo.DesignLanguage.Conditional
{
    public class ElseModule : BaseModule
    {

        /// <summary>
        /// Static, so it counts across all ElseModule instances. The public static Number property
        /// lets other code read or reset it, which sets the suffix of the next label.
        /// </summary>
        static int _Number = 1;

        private List<Interrupt> _InterruptList = new List<Interrupt>();
        private int _ComponentInterfaceCount;
        private List<FunctionType> _Functions = new List<FunctionType>();
        private int _IterationCount = 1;
        private int _Probability = 99;
        private int _OrderNumber = 1;

        [Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get
            {
                return _InterruptList;
            }
            set
            {
                _InterruptList = value;
            }
        }
        [Browsable(false)]
        public List<FunctionType> Functions
        {
            get
            {
                return _Functions;
            }
            set
            {
                _Functions = value;
            }
        }
        /// <summary>
        /// Overrides the base property, so reads and writes go to this class's own field, which
        /// starts at 1.
        /// </summary>
        [Browsable(false)]
        public override int IterationCount
        {
            get
            {
                return _IterationCount;
            }
            set
            {
                _IterationCount = value;
            }
        }
        /// <summary>
        /// Also overridden onto a local field; it starts at 99 and no range is enforced here.
        /// </summary>
        [Browsable(false)]
        public override int Probability
        {
            get
            {
                return _Probability;
            }
            set
            {
                _Probability = value;
            }
        }
        [Browsable(false)]
        public int InterfaceCount
        {
            get
            {
                return _ComponentInterfaceCount;
            }
            set
            {
                _ComponentInterfaceCount = value;
            }
        }
       [Browsable(false)]
        [LorreNo.ModuleData]
       public static int Number
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
        [Browsable(false)]
        [LorreNo.ModuleData]
        public int OrderNumber
        {
            get
            {
                return _OrderNumber;
            }
            set
            {
                _OrderNumber = value;
            }
        }

        public ElseModule()
        {
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.DarkTurquoise;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 60, 1);
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.BlueViolet;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.Size = new System.Drawing.Size(80, 40);
            this.Text = "EL" + _Number.ToString();
            this.Name = "EL" + _Number.ToString();
            // Post-increment: the module keeps the value shown in its label as OrderNumber, and
            // the next ElseModule gets one more. Three modules in a row get EL1, EL2 and EL3 with
            // order numbers 1, 2 and 3.
            this._OrderNumber = _Number++;
            this.Tag = new SComponentTag(ItemType.Else);

            // Allows nested conditionals, including another Else, as children dropped from
            // the toolbox.
            ItemTypeAssign(ItemTypeOwner.Toolbox, ItemType.General, ItemType.Array, ItemType.If, ItemType.ElseIf, ItemType.Else, ItemType.Loop, ItemType.Expressions);
        }
    }
}
