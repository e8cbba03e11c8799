/*
 * Defines the expression block of the design canvas, a flat auto-sizing button named exp1, exp2
 * and so on from a counter shared by all ExpressionsModule instances. It overrides the base
 * IterationCount and Probability with its own backing fields and shows Probability in the property
 * grid. The constructor also lists which item types the block accepts or may be followed by.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LorreNo
{
    public class ExpressionsModule : BaseModule
    {
        private int _ComponentInterfaceCount = 0;
        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set
            {
                _ComponentInterfaceCount = value;
            }
        }        
        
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
        /// Defaults to 99 and, unlike IterationCount, is browsable, so it can be edited in the
        /// property grid; the getter returns this field, so any base value is not used by this
        /// class.
        /// </summary>
        private int _Probability = 99;        
        [Browsable(true)]
        public override int Probability
        {
            get { return _Probability; }
            set { _Probability = value; }
        }

        private static int _Number = 1;
        [Browsable(false)]
        [ModuleData]
        public int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
        private int _OrderNumber = 1;
        [Browsable(false)]
        [ModuleData]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }        
        
        public ExpressionsModule()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            BackColor = System.Drawing.Color.DarkTurquoise;

            FlatAppearance.BorderColor = Color.FromArgb(100, 60, 1);
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.FloralWhite;
            FlatAppearance.MouseOverBackColor = Color.BlueViolet;            

            FlatStyle = FlatStyle.Flat;
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));

            Size = new Size(70, 40);

            // The name is taken from the counter before the increment below, so the first block is
            // exp1 with OrderNumber 1 and leaves the counter at 2.
            this.Text = "exp" + _Number.ToString();
            this.Name = "exp" + _Number.ToString();

            _OrderNumber = _Number++;

            Tag = new SComponentTag(ItemType.Expressions);

            // Toolbox, Draggable and Following each get their own list of item types through ItemTypeAssign.
            ItemTypeAssign(ItemTypeOwner.Toolbox, ItemType.General, ItemType.Array, ItemType.Function, ItemType.Task);
            // Draggable names If, Expressions and Loop, and Following names the same three types.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.If, ItemType.Expressions, ItemType.Loop);
            ItemTypeAssign(ItemTypeOwner.Following, ItemType.Loop, ItemType.If, ItemType.Expressions);            
        }        
    }
}
