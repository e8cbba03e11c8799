/*
 * Defines the else-if block of the visual design language: a flat, auto-sized button that numbers
 * itself from a counter shared by all else-if blocks, tags itself with its item type, and declares
 * which item types it accepts as dragged items, toolbox drops and stepper. When the block is
 * moved, it carries its stepper block, if there is one, along beneath it. That block's own Moved
 * call then carries the rest of the chain.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using ZedGraph;

namespace LorreNo.DesignLanguage.Conditional
{
    public class ElseIfModule : BaseModule
    {
        List<Interrupt> _InterruptList = new List<Interrupt>();
        List<FunctionType> _Functions = new List<FunctionType>();
        int _IterationCount = 1;
        int _ComponentInterfaceCount;
        /// <summary>
        /// Shared by every instance and incremented once per constructor call, so it holds the
        /// number the next block will get.
        /// </summary>
        static int _Number = 1;
        int _OrderNumber = 1;

        #region properties
        [Browsable(false)]
        public List<Interrupt> InterruptList
        {
            get { return _InterruptList; }
            set { _InterruptList = value; }
        }

        [Browsable(false)]
        public List<FunctionType> Functions
        {
            get { return _Functions; }
            set { _Functions = value; }
        }

 
        [Browsable(false)]
        public int IterationCount
        {
            get { return _IterationCount; }
            set { _IterationCount = value; }
        }

        [Browsable(false)]
        public int InterfaceCount
        {
            get { return _ComponentInterfaceCount; }
            set { _ComponentInterfaceCount = value; }
        }

        /// <summary>
        /// Static, so writing it through any block changes the numbering of all later else-if
        /// blocks.
        /// </summary>
        [ModuleData, Browsable(false)]
        public static int Number
        {
            get { return _Number; }
            set { _Number = value; }
        }

        [ModuleData, Browsable(false), Category("Debugging"), ReadOnly(true)]
        public int OrderNumber
        {
            get { return _OrderNumber; }
            set { _OrderNumber = value; }
        }
        #endregion

        #region constructor
        public ElseIfModule()
            : base()
        {
            AutoSize = true ;
            AutoSizeMode = AutoSizeMode.GrowAndShrink  ;
            BackColor = Color.DarkTurquoise;
            this.FlatAppearance.BorderColor = Color.FromArgb(100, 60, 01);
            this.FlatAppearance.BorderSize = 00;
            this.FlatAppearance.MouseDownBackColor = Color.FloralWhite;
            this.FlatAppearance.MouseOverBackColor = Color.BlueViolet;
            FlatStyle = FlatStyle.Flat;
            this.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold , GraphicsUnit.Point, ((byte)(162)));
            Size = new Size(80, 40);

            // Example: with the counter at 3, the block is titled and named ELIF3, gets
            // OrderNumber 3, and leaves the counter at 4.
            Text = "ELIF" + _Number.ToString();
            Name = "ELIF" + _Number.ToString();
            _OrderNumber = _Number++;  ;
            
            //tag
            Tag = new SComponentTag(ItemType.ElseIf );

            // The owner groups decide which item types may be dragged onto this block, dropped
            // into it from the toolbox and hung below it as its stepper.
            ItemTypeAssign(ItemTypeOwner.Draggable, ItemType.ElseIf, ItemType.Else );
            ItemTypeAssign(ItemTypeOwner.Toolbox, ItemType.General, ItemType.Array,ItemType.If, ItemType.ElseIf, ItemType.Else,ItemType.Loop,ItemType.Expressions  );
            ItemTypeAssign(ItemTypeOwner.Stepper, ItemType.ElseIf, ItemType.Else  );
            Probability = 50;

        }
    
        #endregion
        #region Function
        public override void Moved()
        {
            base.Moved();
            // An empty stepper name means nothing hangs below this block, so nothing else moves.
            if (NameGet(Structure.Stepper) != string.Empty)
            {
                // The stepper is found by control name among this block's siblings, so it must
                // share the same parent.
                BaseModule b = (BaseModule)this.Parent.Controls[NameGet(Structure.Stepper)];
                // Places the stepper 20 pixels right of this block's left edge and 5 pixels below
                // its bottom, keeping its size; e.g. a block at X 100 with Bottom 140 puts it at
                // (120, 145).
                b.SetBounds(this.Bounds.X + 20, this.Bounds.Bottom + 5, b.Bounds.Width, b.Bounds.Height);
                b.Moved();
            }
        }
        #endregion
    }
}
