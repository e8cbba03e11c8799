/*
 * Defines the IF block of the design canvas: a flat, auto-sizing button that names itself from a
 * counter shared by every IfModule and keeps its ElseIf or Else block attached below it when
 * moved. The constructor fixes appearance, tag and allowed item types. Moved reads the stepper's
 * name, relocates that control and lets it carry the move on before the base handling runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;


namespace LorreNo.DesignLanguage.Conditional
{
    public class IfModule : BaseModule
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
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }
                
        //Instance number, every new instance gets unique number. This number is 
        //used as name of instance.   This number increments everytime a new instance is created
        //This property is serialized
        static int _Number = 1;
        /// <summary>
        /// Static, so reading or setting it acts on the one counter for all IF blocks; setting it
        /// to 7 makes the next new block IF7.
        /// </summary>
        [Browsable(false)]
        [ModuleData]
        public static int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        /// <summary>
        /// Keeps the counter value this instance was named with, so IF3 still has OrderNumber 3
        /// after later blocks advance the counter.
        /// </summary>
        private int _OrderNumber = 1;
        [Browsable(false)]
        [ReadOnly(true)]
        [Category("Debugging")]
        [ModuleData]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }        


        public IfModule()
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

            Size = new Size(80, 40);

            // Text and Name both use the counter before it is incremented: with the counter at 1
            // this block is IF1, OrderNumber becomes 1 and the counter moves to 2.
            this.Text = "IF" + _Number.ToString();
            this.Name = "IF" + _Number.ToString();
            _OrderNumber = _Number++;

            Tag = new SComponentTag(ItemType.If);

            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.If, ItemType.ElseIf, ItemType.Else, ItemType.Expressions, ItemType.Loop);
            ItemTypeAssign(ItemTypeOwner.Toolbox, ItemType.General, ItemType.Array, ItemType.If, ItemType.ElseIf, ItemType.Else, ItemType.Loop, ItemType.Expressions);
            ItemTypeAssign(ItemTypeOwner.Following, ItemType.Loop, ItemType.If, ItemType.Expressions);
            // Stepper lists ElseIf and Else, the blocks that hang below an if block.
            ItemTypeAssign(ItemTypeOwner.Stepper, ItemType.ElseIf, ItemType.Else);

            this.Probability = 50;
        }

        public override void Moved()
        {                        
            // Acts only when a stepper name is stored, and the named control must be a sibling in
            // the same Parent, since it is found through Parent.Controls by name.
            if (this.NameGet(Structure.Stepper) != string.Empty)
            {                                
                BaseModule b = (BaseModule)Parent.Controls[this.NameGet(Structure.Stepper)];
                // Places the stepper 20 pixels right of this block's left edge and 5 pixels below
                // its bottom, keeping its size; a block at X=100 with bottom 140 puts it at (120,
                // 145). Calling its Moved then carries the chain further down.
                b.SetBounds(Bounds.X+20, Bounds.Bottom+5, b.Bounds.Width, b.Bounds.Height);
                b.Moved();
            }
            base.Moved();
        }
    }
}
